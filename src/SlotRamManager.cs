/*
 * Runs RAM installation on the mainboard's slots. OnClickGrip opens or closes a slot's clips;
 * InstantRam spawns a module at the slot, spends one RAM item and takes input from the camera; Q
 * or E flip the module and F confirms, hands control back, marks the slot installed on the
 * mainboard and starts sliding the module to the slot's MoveTo point. instant and onInstall hold a
 * single module, so another InstantRam before it lands replaces them.
 */
using UnityEngine;


[System.Serializable]
public struct RamSlot{
    public bool Installed;
    public bool GripStatus;
    public GameObject Grip;
    public GameObject Slot;
    public Transform SpawnOn;
    public Transform MoveTo;

}

public class SlotRamManager : MonoBehaviour
{
    [SerializeField] private MainboardController mainboardController;
    [SerializeField] private GameObject pref;
    public static SlotRamManager instance;
    public RamSlot[] SlotRam;
    private bool ramControl=false;
    private bool onPlayMove=false;
    private GameObject instant;
    private int onInstall;
    [SerializeField] private float moveSpeed;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        onPlayMove = false;
    }

    // Update is called once per frame
    void Update()
    {
        ControlRam();
        if (onPlayMove){
            MoveTowards(SlotRam[onInstall].MoveTo);
        }
    }

    void ControlRam(){
        if (!ramControl){
            return;
        }
        if (Input.GetKeyDown(KeyCode.Q)){
            // Both keys turn half a turn about the local Z axis, so either one flips the module to
            // its other side.
            instant.transform.Rotate(0f, 0f, -180f, Space.Self);

        }else if(Input.GetKeyDown(KeyCode.E)){
            instant.transform.Rotate(0f, 0f, 180f, Space.Self);
        }
        if(Input.GetKeyDown(KeyCode.F)){
            ramControl=false;
            onPlayMove=true;
            CameraMotion.instance.SetControl();
            PlayerManager.instance.ChangeGrab(Grab.Free);
            mainboardController.ChangeRamInstallStatus(onInstall,true);
            AudioManager.ins.Play("Ram");
        }
    }

    public void OnClickGrip(int i){
        Animator animator = SlotRam[i].Grip.GetComponent<Animator>();
        bool status = SlotRam[i].GripStatus;
        // An open clip always closes; a closed one opens only if the slot's Installed flag is
        // false. slotStatus becomes 2 on closing and 1 on opening.
        if (status){
            AudioManager.ins.Play("GripRam");
            animator.SetInteger("slotStatus",2);
        }else{
            if (SlotRam[i].Installed){
                return;
            }
            AudioManager.ins.Play("GripRam");
            animator.SetInteger("slotStatus",1);
        }
        Debug.Log("Play Anim");
        SlotRam[i].GripStatus = !status;
    }

    public void InstantRam(int spawn){
        instant = Instantiate(pref,SlotRam[spawn].SpawnOn);
        InventoryManager.instance.UseItem(Grab.RAM);
        CameraMotion.instance.SetControl();
        ramControl=true;
        onInstall = spawn;
    }

    void MoveTowards(Transform transformto)
    {
        instant.transform.position = Vector3.MoveTowards(instant.transform.position, transformto.position, moveSpeed * Time.deltaTime);

        Vector3 move = transformto.position - instant.transform.position;
        // Unity compares vectors approximately, so the slide ends once the module is within a tiny
        // distance of the target; onInstall then resets to slot 0.
        if (move == Vector3.zero){
            onPlayMove=false;
            onInstall = 0;
        }
    }
}
