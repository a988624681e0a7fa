/*
 * Lets the player turn a spawned CPU over its socket and commit it. A CameraMotion click calls
 * InstantCPU, which spawns the CPU and takes camera input away. Q and E then rotate CPUZone while
 * quarterTurns tracks the net turns. F hands input back and either records the install or ends the
 * game as failed. After F, Update slides the CPU toward moveTo each frame.
 */
using UnityEngine;

public class CPUMovement : MonoBehaviour
{
    [SerializeField] private MainboardController mainboardController;

    [SerializeField] private float moveSpeed;
    [SerializeField] private GameObject CPUZone;
    [SerializeField] private Transform spawnPosi;
    [SerializeField] private Transform moveTo;
    [SerializeField] private GameObject CPUObj;
    [SerializeField] private GameObject instantObj;
    [SerializeField] private bool CPUControl;
    [SerializeField] private bool onPlayMove;
    /// <summary>
    /// Net count of quarter turns, never wrapped: five E presses give 5 and fail, though the zone
    /// then faces the same way as after one turn.
    /// </summary>
    int quarterTurns;
    void Start()
    {
        CPUControl = false;
    }

    // Update is called once per frame
    void Update()
    {
        ControlCPU();

        if(onPlayMove)
            MoveTowards(moveTo);
    }

    void ControlCPU()
    {
        if(!CPUControl) return;

        if(Input.GetKeyDown(KeyCode.Q))
        {
            CPUZone.transform.Rotate(0f,0f,-90f,Space.World);
            quarterTurns--;
        }
        if(Input.GetKeyDown(KeyCode.E))
        {
            CPUZone.transform.Rotate(0f,0f,90f,Space.World);
            quarterTurns++;
        }
        if(Input.GetKeyDown(KeyCode.F))
        {
            CPUControl = false;
            onPlayMove = true;
            // SetControl flips the flag, so this undoes the flip done in InstantCPU.
            CameraMotion.instance.SetControl();
            PlayerManager.instance.ChangeGrab(Grab.Free);
            AudioManager.ins.Play("CPU");
            if(quarterTurns == 1)
            {
                mainboardController.ChangeCPUinstallStatus(true,true);
                InventoryManager.instance.UseItem(Grab.CPU);
            }
            else GameOver.instance.isOverNow(false);
        }
    }
    

    public void InstantCPU()
    {
        UISetting.instace.ShowCancelInven(false); 
        CPUObj = Instantiate(instantObj,spawnPosi);
        CameraMotion.instance.SetControl();

        CPUControl = true;

    }

    void MoveTowards(Transform transformto)
    {
        CPUObj.transform.position = Vector3.MoveTowards(CPUObj.transform.position , transformto.position , moveSpeed * Time.deltaTime);
    }
}
