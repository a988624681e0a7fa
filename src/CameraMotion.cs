/*
 * Turns mouse clicks into assembly actions. Each frame, while canControl is true, a ray from the
 * cursor finds the object under it. A left click then branches on that object's tag and on the
 * player's state and held item from PlayerManager. Picking up a mainboard or case stores its
 * controller here, and the later socket, RAM, fan and M.2 branches query that stored mainboard
 * controller. Installers that need the keyboard call SetControl once to stop this raycasting and
 * once more to restore it.
 */
using UnityEngine;

public class CameraMotion : MonoBehaviour
{
    public static CameraMotion instance;
    Camera cam;
    MainboardController mainboardController;
    CaseController caseController;

    [SerializeField] M2KnotManager m2KnotManager;
    [SerializeField] M2Manager m2Manager;
    [SerializeField] bool canControl;
    void Start()
    {
        canControl = true;
        cam = GetComponent<Camera>();
        instance = this;
    }

    void Update()
    {
        Raycast();
    }

    void Raycast()
    {
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        // The ray is built first, but nothing is tested while control is off, so neither the M.2
        // zone hint nor any click runs during an install.
        if(!canControl) return;

        if(Physics.Raycast(ray,out hit))
        {
            string name = hit.transform.name;
            // State and grab are read once before the click, so a pickup in the first branches
            // does not change what the later branches see in the same click.
            playerState Pstate = PlayerManager.instance.state;
            Grab grab = PlayerManager.instance.getGrabItem();
            // Runs on hover, without a click: holding the M.2 over anything with the knot open
            // shows its zone. It needs a mainboard picked up earlier, since mainboardController is
            // only set by that pickup.
            if(grab == Grab.M2 && mainboardController.KnotIsOpen())
            {
                mainboardController.EnableM2Zone(true);
            }

            if(Input.GetMouseButtonDown(0))
            {
                
                if(hit.transform.tag == "Mainboard")
                {
                    if(PlayerManager.instance.state == playerState.onFree)
                    {
                        var MB = hit.transform.GetComponent<MainboardMovemonet>();               // PickUp mainboard
                        this.mainboardController = hit.transform.GetComponent<MainboardController>();
                        
                        PlayerManager.instance.ChangeState(playerState.onMainboard);
                        PlayerManager.instance.ChangeGrab(Grab.Free);

                        MB.PickUp = true;
                    }
                    
                }
                else if(hit.transform.tag == "Case")
                {
                    if(PlayerManager.instance.state == playerState.onFree)
                    {
                        var CM = hit.transform.GetComponent<CaseMovement>();                  // PickUp Case
                        this.caseController = hit.transform.GetComponent<CaseController>();

                        PlayerManager.instance.ChangeState(playerState.onCase);
                        PlayerManager.instance.ChangeGrab(Grab.Free);

                        CM.PickUp(true);
                    }
                }

                // With an empty hand a socket click toggles the CPU socket; with a CPU in hand the
                // install branch below runs instead, and only when the socket status is On.
                if(hit.transform.tag == "SocketCPU" && Pstate == playerState.onFree && grab == Grab.Free)     
                {   
                    mainboardController.ChangeCPUStatus();                      // if on free state click to change the CPU socket.
                }

                if(Pstate == playerState.onFree)                            // Click to change state from onFree to another state.
                {
                    if(hit.transform.tag == "SocketCPU" && grab == Grab.CPU && mainboardController.SocketCPUStatus == MainboardController.Status.On)  
                    {                                                           // Install CPU      
                        var CPUmove = hit.transform.GetComponent<CPUMovement>();
                        
                        // Grab is cleared before InstantCPU, which then takes camera control for
                        // the rotate-and-commit step.
                        PlayerManager.instance.ChangeGrab(Grab.Free);
                        CPUmove.InstantCPU();
                        
                    }
                    else if(hit.transform.tag == "Silicon" && grab == Grab.SILICON && mainboardController.canInstallSilicon())
                    {                                                           // Install Silicion
                        var SLmove = hit.transform.GetComponent<SiliconMovement>();
                        PlayerManager.instance.ChangeGrab(Grab.Free);
                        SLmove.onPressing();
                    }
                    else if(hit.transform.tag == "FanCPU" && grab == Grab.FAN && mainboardController.canInstallFanCPU())
                    {                                                           // Install Fan
                        var FanCPUmove = hit.transform.GetComponent<FanCPUMovement>();
                        PlayerManager.instance.ChangeGrab(Grab.Free);
                        FanCPUmove.InstantFan();
                    }
                    else if(hit.transform.tag == "Grip" && grab == Grab.Free)
                    {
                        var grip = hit.transform.GetComponent<Grip>();
                        grip.PlayAnim();
                    }
                    else if(hit.transform.tag == "SlotRam" && grab == Grab.RAM)
                    {                                                           // RAM work;
                        var ramslot = hit.transform.GetComponent<SlotRam>();
                        bool gripIsOpen = mainboardController.GripIsOpen(ramslot.Slot);
                        bool ramIsInstall = mainboardController.RamisInstall(ramslot.Slot);

                        // Both checks use the clicked slot's index: the grip must be open and the
                        // slot empty, otherwise the click does nothing and the RAM stays in hand.
                        if(gripIsOpen && !ramIsInstall)
                        {
                            SlotRamManager.instance.InstantRam(ramslot.Slot);
                            PlayerManager.instance.ChangeGrab(Grab.Free);
                        }
                    }
                    else if(hit.transform.tag == "M2Knot" && grab == Grab.Free)
                    {
                        // Once an M.2 is installed, clicks on the knot do nothing while
                        // m2KnotManager.Status is false; with Status true the knot still toggles.
                        if(mainboardController.M2IsInstall() && !m2KnotManager.Status) return;
                        m2KnotManager.PlayAnim();
                        Debug.Log("Play Anim");
                    }
                    else if(hit.transform.tag == "M2Zone" && grab == Grab.M2)
                    {
                        if(mainboardController.KnotIsOpen())
                        {
                            // The M.2 is spawned only with the knot open; otherwise the click is
                            // ignored and the grab is kept.
                            m2Manager.Instant();
                            PlayerManager.instance.ChangeGrab(Grab.Free);
                        }
                    }
                }               
            }
        }
    }

    /// <summary>
    /// Flips rather than sets, so callers must pair their calls; two takes in a row would leave
    /// raycasting on.
    /// </summary>
    public void SetControl()
    {
        canControl = !canControl; 
    }

    public bool GetControl(){
        return canControl;
    }

}
