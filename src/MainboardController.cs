/*
 * Tracks the assembly state of a mainboard: CPU, silicon, CPU fan, RAM and M.2. Other components
 * report progress through the Change methods and check it through the query methods. Start hides
 * the silicon and fan zones and turns off the M.2 collider. Closing the socket over an installed
 * CPU shows the silicon zone, and InstalledSilicon then shows the fan zone.
 */
using UnityEngine;

public class MainboardController : MonoBehaviour
{
    [SerializeField]
    [Header("CPU")]
    private bool isInstallCPU;
    [SerializeField]
    private bool installCPUCorrect;
    [SerializeField]
    private GameObject socketCPU;
    [SerializeField]
    [Header("Silicon")]
    private bool isInstallSilicon;
    [SerializeField]
    private GameObject SiliconZone;
    [SerializeField]
    [Header("Fan CPU")]
    private bool isInstallFanCPU;
    [SerializeField]
    private bool installFanCorrect;
    [SerializeField]
    private GameObject FanZone;
    [SerializeField]
    [Header("RAM")]
    private SlotRamManager slotRamManager;
    [SerializeField]
    private RamSlot[] ramSlots;
    [SerializeField]
    [Header("M.2")]
    private bool isInstallM2;
    [SerializeField]
    private bool nowM2Open;
    [SerializeField]
    private GameObject slotM2;
    [SerializeField]
    [Header("GPU")]
    private bool GPU;
    [SerializeField]
    private GameObject slotGPU;

    public enum Status
    {
        On,
        Off
    }

    public Status SocketCPUStatus = Status.Off;


    private void Start()
    {
        FanZone.SetActive(false);
        SiliconZone.SetActive(false);
        slotM2.GetComponent<BoxCollider>().enabled = false;
        // After this line, the slot indexes passed to ChangeRamInstallStatus, GripIsOpen and
        // RamisInstall index into the manager's SlotRam entries, with no bounds check.
        ramSlots = slotRamManager.SlotRam;
    }

    private void Update()
    {
    }
    /// <summary>
    /// Only the CPU, fan, M.2 and silicon flags count here. RAM, GPU and the correctness flags do
    /// not affect the result.
    /// </summary>
    public bool isAllFinish()
    {
        if (isInstallCPU && isInstallFanCPU && isInstallM2 && isInstallSilicon)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Toggles the socket lever. Example: with the lever Off and no CPU, a call sets it to On.
    /// After a CPU is placed, the next call sets it to Off, disables the socket collider and shows
    /// the silicon zone. Every later call returns at the first check, so the socket stays locked.
    /// </summary>
    public void ChangeCPUStatus()
    {
        if (isInstallCPU && SocketCPUStatus == Status.Off)
        {
            return;
        }
        if (SocketCPUStatus == Status.On)
        {
            SocketCPUStatus = Status.Off;
        }
        else if (SocketCPUStatus == Status.Off)
        {
            SocketCPUStatus = Status.On;
        }
        if (isInstallCPU && SocketCPUStatus == Status.Off)
        {
            socketCPU.GetComponent<BoxCollider>().enabled = false;
            EnableSilicon();
        }
        playAnimCPU();
    }
    /// <summary>
    /// Sets the statusCPU integer to 2 for On and 1 for Off, and plays the same sound for both.
    /// </summary>
    void playAnimCPU()
    {
        Animator animSocket = socketCPU.GetComponent<Animator>();
        if (SocketCPUStatus == Status.On)
        {
            AudioManager.ins.Play("CPUSocket");
            animSocket.SetInteger("statusCPU", 2);
        }
        else
        {
            AudioManager.ins.Play("CPUSocket");
            animSocket.SetInteger("statusCPU", 1);
        }


    }
    /// <summary>
    /// isCorrect is what canInstallSilicon returns, so an incorrect CPU placement blocks the
    /// silicon step.
    /// </summary>
    public void ChangeCPUinstallStatus(bool status, bool isCorrect)
    {
        isInstallCPU = status;
        installCPUCorrect = isCorrect;
    }
    public void ChangeFaninstallStatus(bool status, bool isCorrect)
    {
        isInstallFanCPU = status;
        installFanCorrect = isCorrect;
    }
    public void ChangeRamInstallStatus(int slot, bool status)
    {
        ramSlots[slot].Installed = status;

    }
    public void ChangeM2InstallStauts(bool isInstall)
    {
        isInstallM2 = isInstall;
    }
    /// <summary>
    /// Flips the latch and returns the new state. The slot collider changes only through
    /// EnableM2Zone.
    /// </summary>
    public bool ChangeStatusM2Knot()
    {
        nowM2Open = !nowM2Open;
        return nowM2Open;
    }
    public bool canInstallSilicon()
    {
        return installCPUCorrect;
    }
    public bool canInstallFanCPU()
    {
        return isInstallSilicon;
    }

    public bool GripIsOpen(int i)
    {
        return ramSlots[i].GripStatus;
    }

    public bool RamisInstall(int i)
    {
        return ramSlots[i].Installed;
    }

    public bool KnotIsOpen()
    {
        return nowM2Open;
    }
    public bool M2IsInstall()
    {
        return isInstallM2;
    }
    public void EnableSilicon()
    {
        SiliconZone.SetActive(true);
    }

    public void EnableM2Zone(bool isOpen)
    {
        slotM2.GetComponent<BoxCollider>().enabled = isOpen;
    }

    /// <summary>
    /// Disabling the silicon collider stops a second application, and the fan zone becomes
    /// available.
    /// </summary>
    public void InstalledSilicon()
    {
        isInstallSilicon = true;
        SiliconZone.GetComponent<BoxCollider>().enabled = false;
        FanZone.SetActive(true);
    }

}
