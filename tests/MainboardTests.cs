/*
 * Plays command scripts that build the mainboard and checks the sound, cursor and show lines of
 * each step; most start from Play prefixes that chain finished steps.
 */
using Xunit;

public class MainboardTests
{
    /// <summary>
    /// Where the board rests, shown both after Space and after Back.
    /// </summary>
    const string Home = "Mainboard active=True pos=(-3.00, 0.00, 0.00)";

    [Fact]
    public void Board_IsCarriedToTheFront_LockedByL_AndPutHomeBySpaceOrBack()
    {
        var lines = Play.Run("button Play\nclick Mainboard\nwait 0.1\nkey L\nwait 1\nshow Mainboard\nkey L\nwait 2\nshow Mainboard\n"
            + "key Space\nwait 2\nshow Mainboard\nclick Mainboard\nwait 1\nbutton Back\nwait 2\nshow Mainboard\n");
        Play.Ordered(lines, "Mainboard active=True pos=(-3.00, 0.00, -1.20)", "Mainboard active=True pos=(-3.00, 0.00, -5.00)", Home, Home);
    }

    [Fact]
    public void Inventory_HoldsACardPerItem_UseGrabsIt_CancelAndCloseDropIt()
    {
        var lines = Play.Run("button Play\nclick Mainboard\nwait 1\nbutton Inventory\nshow Spawnzone\nshow Header\n"
            + "button Use CPU\nshow Cancel\nshow InventoryUI\nbutton Cancel\nshow Cancel\n"
            + "click Mainboard\nbutton Inventory\nbutton Close\nshow InventoryUI\n");
        // The spawn zone gets one clone per inventory item, RAM twice; Use swaps the cursor and
        // hides the inventory, and Cancel frees the cursor.
        Play.Ordered(lines, "Spawnzone active=True pos=(0.00, 0.00, 0.00) children=CPU(Clone),FAN(Clone),SILICON(Clone),RAM(Clone),RAM(Clone),M2(Clone)",
            "Header active=True pos=(0.00, 0.00, 0.00) text=\"CPU\"", "cursor CPU", "Cancel active=True", "InventoryUI active=False",
            "cursor Free", "Cancel active=False", "InventoryUI active=False");
    }

    [Fact]
    public void SocketLever_OpensAndClosesWithAnEmptyHand_AndTakesNoCpuClosed()
    {
        var lines = Play.Run(Play.Board + "click SocketCPU\nshow SocketCPU\nclick SocketCPU\n"
            + "click Mainboard\nwait 1\nbutton Inventory\nbutton Use CPU\nclick SocketCPU\nshow Cancel\n");
        // Only the two lever clicks sound; the third click, holding the CPU on the closed socket,
        // leaves the Cancel button up and the lever alone.
        Assert.Equal(2, Play.Count(lines, "sound CPUSocket"));
        Play.Ordered(lines, "cursor CPU", "Cancel active=True");
    }

    [Fact]
    public void Cpu_WithOneNetQuarterTurn_IsInstalled_AndTheClosedLeverLocksIt()
    {
        // CpuIn turns E, Q, E, one net quarter turn, before F; closing the lever afterwards is the
        // second CPUSocket sound and shows the Silicon zone.
        var lines = Play.Run(Play.CpuIn + "show Spawnzone\nclick SocketCPU\nshow Silicon\nclick SocketCPU\n");
        Play.Ordered(lines, "cursor CPU", "sound CPU", "children=FAN(Clone),SILICON(Clone)", "sound CPUSocket", "Silicon active=True");
        Assert.Equal(2, Play.Count(lines, "sound CPUSocket"));
        Assert.DoesNotContain(lines, line => line.Contains("Failed"));
    }

    [Fact]
    public void Cpu_WithAnyOtherTurn_FailsTheRun_AndSpacePlaysAgain()
    {
        // Q alone is the wrong turn, so F fails the run; Space reloads scene 1 and the clock
        // starts from zero, showing 00 : 01 after 1.2 seconds.
        var lines = Play.Run(Play.Board + "click SocketCPU\nclick Mainboard\nwait 1\nbutton Inventory\nbutton Use CPU\n"
            + "click SocketCPU\nkey Q\nkey F\nshow Status\nkey Space\nwait 1.2\nshow Clock\nshow GameOverUI\n");
        Play.Ordered(lines, "sound CPU", "Status active=True pos=(0.00, 0.00, 0.00) text=\"Failed\" color=RGBA(1.000, 0.000, 0.000, 1.000)",
            "scene 1", "text=\"00 : 01\"", "GameOverUI active=False");
    }

    [Fact]
    public void Paste_OnTheFittedCpu_IsInstalled_AndShowsTheCoolerZone()
    {
        Play.Ordered(Play.Run(Play.PasteOn + "show FanCPU\n"), "cursor SILICON", "sound Silicone", "FanCPU active=True");
    }

    [Fact]
    public void Cooler_AWrongTurnReturnsIt_ThenOneNetTurnInstallsIt()
    {
        // F with no turn gives Wrong; E then F installs the cooler without taking it from the
        // inventory again.
        var lines = Play.Run(Play.PasteOn + "click Mainboard\nwait 1\nbutton Inventory\nbutton Use FAN\nclick FanCPU\nkey F\nwait 6\n"
            + "key E\nkey F\nwait 2\nshow Spawnzone\n");
        Play.Ordered(lines, "cursor FAN", "sound Wrong", "sound Fan");
        Assert.DoesNotContain(lines, line => line.Contains("FAN(Clone)") && line.StartsWith("Spawnzone"));
    }

    [Fact]
    public void Ram_GoesOnlyIntoAnOpenSlot_AndItsGripThenStaysClosed()
    {
        var lines = Play.Run(Play.Board + "click Mainboard\nwait 1\nbutton Inventory\nbutton Use RAM\nclick SlotRam0\nshow Cancel\nbutton Cancel\n"
            + "click Grip0\nclick Mainboard\nwait 1\nbutton Inventory\nbutton Use RAM\nclick SlotRam0\nkey E\nkey F\nwait 1\n"
            + "click Grip0\nclick Grip0\nshow Spawnzone\n");
        // The closed slot refuses the RAM; one GripRam opens the grip, and of the two grip clicks
        // after the install only one sounds.
        Play.Ordered(lines, "cursor RAM", "Cancel active=True", "cursor Free", "sound GripRam", "cursor RAM", "sound Ram", "sound GripRam",
            "children=CPU(Clone),FAN(Clone),SILICON(Clone),RAM(Clone),M2(Clone)");
        Assert.Equal(1, Play.Count(lines, "sound Ram"));
        Assert.Equal(2, Play.Count(lines, "sound GripRam"));
    }

    [Fact]
    public void M2_FitsThroughTheOpenLatch_AndLatchClicksAreIgnoredOnceClosed()
    {
        var lines = Play.Run(Play.Board + "click M2Knot\nclick Mainboard\nwait 1\nbutton Inventory\nbutton Use M2\nclick M2Zone\nkey F\nwait 1\n"
            + "click M2Knot\nclick M2Knot\n");
        // The M2 needs no turn, only F; of the two knot clicks after it, one sounds.
        Play.Ordered(lines, "sound SkolM2", "cursor M2", "sound M2", "sound SkolM2");
        Assert.Equal(2, Play.Count(lines, "sound SkolM2"));
    }
}
