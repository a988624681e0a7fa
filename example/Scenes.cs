// The two scenes, built in code as the editor's scene files would hold them: objects, components
// and their serialized values (private ones set by reflection, as Unity's serializer does), the
// prefabs, the Resources folder and the animator transitions. Sounds, cursors, sprites and part
// models are blank placeholders that carry a name only.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds both scenes and the item resources entirely in code; each builder runs only when the
/// engine loads its build index.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each name becomes one Sound on the AudioManager in the menu scene, with a blank AudioClip of
    /// the same name; only "Theme" gets loop set.
    /// </summary>
    static readonly string[] SoundNames =
        { "Theme", "OnClickButton", "OnButton", "CPUSocket", "CPU", "Silicone", "Fan", "Wrong", "GripRam", "Ram", "SkolM2", "M2", "Skol" };
    /// <summary>
    /// Each name becomes one CursorData with a blank Texture2D of the same name, handed to
    /// PlayerManager in the game scene.
    /// </summary>
    static readonly string[] CursorNames = { "Free", "CPU", "FAN", "SILICON", "RAM", "M2" };

    /// <summary>
    /// Must run after Engine.Reset, which clears Engine.Scenes and the resources, and before
    /// Engine.Load(0), which calls the builder stored under index 0.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes[0] = Menu;
        Engine.Scenes[1] = Game;
        // Text with a null parent makes a root object, and Asset then takes it out of the live
        // list, so it is a template that Engine.Find and the frame loop never see.
        GameObject line = Engine.Asset(Text("Line", null).gameObject);
        // RAM is listed twice, so the "Item" resource path ends up with six cards in this order,
        // two of them memory modules.
        var items = new (Grab item, string[] details)[]
        {
            (Grab.CPU, new[] { "Processor", "Q/E turn it, F places it" }), (Grab.FAN, new[] { "CPU cooler", "Q/E turn it, F places it" }),
            (Grab.SILICON, new[] { "Thermal paste" }), (Grab.RAM, new[] { "Memory module" }), (Grab.RAM, new[] { "Memory module" }),
            (Grab.M2, new[] { "M.2 drive", "F places it" }),
        };
        // Each card is built as a live hierarchy: the card plus Header, Detail, Image and a "Use
        // <item>" button. Engine.Resource then takes the whole hierarchy out of the scene through
        // Asset.
        foreach (var (item, details) in items)
        {
            var card = new GameObject(item.ToString());
            ItemSystem system = card.AddComponent<ItemSystem>();
            system.HeaderText = item;
            system.detailText = details;
            // A placeholder sprite that carries only the item's name.
            system.imageShow = new Sprite { name = item.ToString() };
            // Field names and values alternate, and private fields are written through reflection
            // by Set; the button is named, for example, "Use CPU".
            Set(system, "textPref", line, "header", Text("Header", card.transform), "detail", Obj("Detail", card.transform),
                "image", Obj("Image", card.transform).AddComponent<Image>(), "useButton", Button("Use " + item, card.transform));
            Engine.Resource("Item", card);
        }
    }

    static void Menu()
    {
        AudioManager audio = Obj("AudioManager", null).AddComponent<AudioManager>();
        // Loop is true only for "Theme"; every other sound is built with loop false.
        audio.sounds = SoundNames.Select(n => new Sound { name = n, clip = new AudioClip { name = n }, loop = n == "Theme" }).ToArray();
        GameObject menu = Obj("Menu", null);
        // The three buttons are children of Menu, so Engine.Find can reach them by the names
        // "Play", "Setting" and "Exit".
        Set(menu.AddComponent<MainmenuManager>(), "playBut", Button("Play", menu.transform),
            "settingBut", Button("Setting", menu.transform), "exitBut", Button("Exit", menu.transform));
    }

    static void Game()
    {
        // The camera is a root at z = -10, looking toward the board and the case, which sit at z =
        // 0.
        GameObject cam = Obj("Main Camera", null, 0f, 0f, -10f);
        cam.AddComponent<Camera>();
        CameraMotion cameraMotion = cam.AddComponent<CameraMotion>();

        GameObject ui = Obj("UI", null);
        GameObject inventoryUI = Obj("InventoryUI", ui.transform);
        GameObject spawnzone = Obj("Spawnzone", inventoryUI.transform);
        // Close is a child of InventoryUI, so deactivating InventoryUI also makes Close inactive
        // in the hierarchy. Inventory, Back and Cancel hang directly off UI.
        Set(ui.AddComponent<UISetting>(), "inventoryButton", Button("Inventory", ui.transform), "backButton", Button("Back", ui.transform),
            "inventoryUI", inventoryUI, "closeUI", Button("Close", inventoryUI.transform), "cancelUI", Button("Cancel", ui.transform));
        PlayerManager player = Obj("PlayerManager", null).AddComponent<PlayerManager>();
        // Set directly because state is public. The player starts in onFree.
        player.state = playerState.onFree;
        Set(player, "textTimer", Text("Clock", ui.transform),
            "Cursors", CursorNames.Select(n => new CursorData { name = n, image = new Texture2D { name = n } }).ToArray());
        GameOver gameOver = Obj("GameOver", null).AddComponent<GameOver>();
        GameObject gameOverUI = Obj("GameOverUI", gameOver.transform);
        Set(gameOver, "UI", gameOverUI, "Status", Text("Status", gameOverUI.transform), "Timer", Text("Time", gameOverUI.transform));
        // Both lists start empty. Spawnzone is a child of InventoryUI, so anything parented there
        // shares its active state.
        Set(Obj("InventoryManager", null).AddComponent<InventoryManager>(), "Spawnzone", spawnzone.transform,
            "itemSystems", new List<ItemSystem>(), "instantLists", new List<InventoryManager.itemLists>());

        // The mainboard: its parts sit nearer the camera than the board, none over its middle.
        GameObject board = Obj("Mainboard", null, -3f, 0f, 0f, "Mainboard");
        // The board's collider is 4 by 4 by 0.2, centred on the board at (-3, 0, 0).
        Box(board, 4f, 4f, 0.2f);
        MainboardController controller = board.AddComponent<MainboardController>();
        // Both markers are roots, not children of the board, so they stay fixed while the board
        // moves. Front is 5 units toward the camera, and Home matches the board's starting
        // position.
        Set(board.AddComponent<MainboardMovemonet>(), "frontPlayer", Obj("MainboardFront", null, -3f, 0f, -5f).transform,
            "backTrans", Obj("MainboardHome", null, -3f, 0f, 0f).transform);
        SlotRamManager slotRamManager = board.AddComponent<SlotRamManager>();

        // Part offsets are local to the board. The socket at (-1, 1, -0.5) lands in the world at
        // (-4, 1, -0.5), because the board sits at (-3, 0, 0) with no rotation.
        GameObject socket = Part("SocketCPU", board, -1f, 1f);
        socket.AddComponent<Animator>();
        // The spawn point is 1 unit in front of the socket and the seat 0.1 in front. The CPU
        // prefab is an asset, so it is only ever copied and never updated itself.
        Set(socket.AddComponent<CPUMovement>(), "mainboardController", controller, "moveSpeed", 2f, "CPUZone", socket,
            "spawnPosi", Obj("CPUSpawn", socket.transform, 0f, 0f, -1f).transform,
            "moveTo", Obj("CPUSeat", socket.transform, 0f, 0f, -0.1f).transform, "instantObj", Prefab("CPU"));

        GameObject silicon = Part("Silicon", board, 0f, 1f);
        // The Paste animator holds one transition, to state "silicone", taken when "pressSilicon"
        // is set to true.
        Set(silicon.AddComponent<SiliconMovement>(), "mainboardController", controller,
            "animator", Anim(Obj("Paste", silicon.transform, 0f, 0f, -0.1f), "pressSilicon", true, "silicone"));

        GameObject fan = Part("FanCPU", board, 1f, 1f);
        // The cooler spawns farther out than the CPU, at -1.5 against -1, and seats at the same
        // -0.1.
        Set(fan.AddComponent<FanCPUMovement>(), "mainboardController", controller, "pref", Prefab("Cooler"), "moveSpeed", 2f,
            "SpawnOn", Obj("FanSpawn", fan.transform, 0f, 0f, -1.5f).transform, "MoveTo", Obj("FanSeat", fan.transform, 0f, 0f, -0.1f).transform);

        // Two RAM slots, each made of a grip and a slot. Their rows are y = -0.5 - 0.7 * i, which
        // gives -0.5 for slot 0 and -1.2 for slot 1.
        var slots = new RamSlot[2];
        for (int i = 0; i < slots.Length; i++)
        {
            // Both grips share the tag "Grip" and both slots share "SlotRam". The Slot index set
            // on each component is the only thing that tells them apart.
            GameObject grip = Part("Grip" + i, board, -1.5f, -0.5f - 0.7f * i, "Grip");
            grip.AddComponent<Grip>().Slot = i;
            grip.AddComponent<Animator>();
            GameObject slot = Part("SlotRam" + i, board, -0.6f, -0.5f - 0.7f * i, "SlotRam");
            slot.AddComponent<SlotRam>().Slot = i;
            slots[i] = new RamSlot { Grip = grip, Slot = slot, SpawnOn = Obj("RamSpawn" + i, slot.transform, 0f, 0f, -1f).transform,
                MoveTo = Obj("RamSeat" + i, slot.transform, 0f, 0f, -0.1f).transform };
        }
        // SlotRam is a public field, so it is assigned directly rather than through Set.
        slotRamManager.SlotRam = slots;
        Set(slotRamManager, "mainboardController", controller, "pref", Prefab("RAM"), "moveSpeed", 2f);

        GameObject knot = Part("M2Knot", board, 1.4f, -1.2f);
        M2KnotManager knotManager = knot.AddComponent<M2KnotManager>();
        Set(knotManager, "mainboardController", controller, "knotAnim", knot.AddComponent<Animator>());
        // The M.2 zone is on the same row as the second RAM slot (y = -1.2), 0.8 to the left of
        // the knot.
        GameObject m2Zone = Part("M2Zone", board, 0.6f, -1.2f);
        GameObject m2 = Prefab("M2");
        // The Animator is added to the prefab after Prefab has taken it out of the scene.
        // Engine.Clone still copies it, because it copies every component.
        m2.AddComponent<Animator>();
        M2Manager m2Manager = m2Zone.AddComponent<M2Manager>();
        Set(m2Manager, "mainboardController", controller, "pref", m2, "spawnOn", Obj("M2Spawn", m2Zone.transform, 0f, 0f, -0.1f).transform);
        // The controller is wired last, once every part it refers to exists.
        Set(controller, "socketCPU", socket, "SiliconZone", silicon, "FanZone", fan, "slotRamManager", slotRamManager, "slotM2", m2Zone);
        Set(cameraMotion, "m2KnotManager", knotManager, "m2Manager", m2Manager);

        // The case, apart from the board on x, with its 3D buttons on Canvas3D.
        GameObject pcCase = Obj("Case", null, 3f, 0f, 0f, "Case");
        // The case collider is 2 deep, against 0.2 for the board.
        Box(pcCase, 4f, 4f, 2f);
        Set(pcCase.AddComponent<CaseMovement>(), "frontPlayer", Obj("CaseFront", null, 3f, 0f, -5f).transform,
            "backTrans", Obj("CaseHome", null, 3f, 0f, 0f).transform);
        CaseController caseController = pcCase.AddComponent<CaseController>();
        // The cover's local offset puts it at (4.5, 1.5, -1.2) in the world, at the case's front
        // upper corner.
        GameObject cover = Obj("FrontCover", pcCase.transform, 1.5f, 1.5f, -1.2f);
        Box(cover, 0.6f, 0.6f, 0.2f);
        GameObject standoff = Prefab("Standoff");
        // Each copy of the standoff prefab gets its own Animator with the single transition
        // "state" true leading to "standoffIn".
        Anim(standoff, "state", true, "standoffIn");
        GameObject canvas = Obj("Canvas3D", pcCase.transform);
        // The IO button's listener is attached here. The other Canvas3D buttons are only stored in
        // fields through Set.
        Button("IO", canvas.transform).onClick.AddListener(caseController.InstallIOCase);
        // The path arrays list points in order. For example, MBPath0 sits 2 units in front of the
        // case centre and MBPath1 at (3.3, 0.2, -0.6) in the world. The PSU starts 3 units in
        // front of the case.
        Set(caseController, "caseFrontCoverAnim", cover.AddComponent<Animator>(),
            "caseBackCoverAnim", Obj("BackCover", pcCase.transform, 0f, 0f, 1.2f).AddComponent<Animator>(),
            "iOAnim", Obj("IOShield", pcCase.transform, -1.5f, 1.5f, -0.5f).AddComponent<Animator>(), "Canvas3D", canvas,
            "knotCaseBut", Button("Standoffs", canvas.transform), "caseCoverBut", Button("Cover", canvas.transform),
            "installMBBut", Button("InstallMB", canvas.transform), "installPSUBut", Button("InstallPSU", canvas.transform),
            "MBInstallPosi", new[] { Obj("MBPath0", pcCase.transform, 0f, 0f, -2f).transform, Obj("MBPath1", pcCase.transform, 0.3f, 0.2f, -0.6f).transform },
            "MainboardObj", board.transform, "PSUObj", Obj("PSU", pcCase.transform, -1.2f, -1.5f, -3f).transform,
            "PSUInstallPosi", new[] { Obj("PSUPath0", pcCase.transform, -1.2f, -1.5f, -1.5f).transform, Obj("PSUPath1", pcCase.transform, -1.2f, -1.2f, -0.5f).transform },
            "knotCaseSpawner", Obj("StandoffSpawn", pcCase.transform, 0.5f, -0.5f, -0.6f).transform, "prefKnotCase", standoff);
    }

    /// <summary>
    /// SetParent keeps the world pose, so localPosition has to be set after it. With a parent the
    /// numbers are local, and with a null parent they are world coordinates.
    /// </summary>
    static GameObject Obj(string name, Transform parent, float x = 0f, float y = 0f, float z = 0f, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A clickable part on the mainboard: its tag is its name unless given.</summary>
    static GameObject Part(string name, GameObject board, float x, float y, string tag = null)
    {
        // The tag defaults to the part's own name, for example "SocketCPU". Every part sits 0.5
        // toward the camera and gets a 0.6 by 0.6 by 0.2 collider.
        GameObject part = Obj(name, board.transform, x, y, -0.5f, tag ?? name);
        Box(part, 0.6f, 0.6f, 0.2f);
        return part;
    }

    static GameObject Prefab(string name)
    {
        // The GameObject constructor adds the object to the live list, and Asset removes it again,
        // so a prefab is never updated or found.
        return Engine.Asset(new GameObject(name));
    }

    static void Box(GameObject go, float x, float y, float z)
    {
        go.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
    }

    static Animator Anim(GameObject go, string parameter, object value, string state)
    {
        Animator animator = go.AddComponent<Animator>();
        // Adds a single transition to the new Animator: parameter set to value leads to state.
        animator.AddTransition(parameter, value, state);
        return animator;
    }

    static Button Button(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<Button>();
    }

    static TextMeshProUGUI Text(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<TextMeshProUGUI>();
    }

    /// <summary>Sets serialized fields, given as name, value, name, value...</summary>
    static void Set(object target, params object[] fields)
    {
        // The arguments must come in name/value pairs. GetField returns null for a name that has
        // no field on the type, and SetValue then throws; an odd count throws on the missing
        // value.
        for (int i = 0; i < fields.Length; i += 2)
            target.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(target, fields[i + 1]);
    }
}
