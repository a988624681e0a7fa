using UnityEngine;

/// <summary>
/// Places the CPU fan. Q and E turn it by quarter turns and F drops it. A wrong turn plays "Wrong",
/// sends it back to SpawnOn and leaves control on for another try.
/// </summary>
public class FanCPUMovement : MonoBehaviour
{
    [SerializeField] MainboardController mainboardController;

    [SerializeField] GameObject pref;
    [SerializeField] float moveSpeed;
    [SerializeField] Transform SpawnOn;
    [SerializeField] Transform MoveTo;
    [SerializeField] GameObject instant;

    [SerializeField] bool FanControl;
    [SerializeField] bool onPlayMove;

    /// <summary>
    /// Net quarter turns, as in CPUMovement. Only exactly 1 counts as correct.
    /// </summary>
    int quarterTurns;

    bool place;
    // Start is called before the first frame update
    void Start()
    {
        FanControl = false;
        place = false;
    }

    // Update is called once per frame
    void Update()
    {
        ControlFan();

        if(onPlayMove)
        {
            if(!place)
                MoveTowards(MoveTo);
            else if(place && quarterTurns != 1) 
            {
                // Played every frame while the fan returns.
                AudioManager.ins.Play("Wrong");
                MoveTowards(SpawnOn);
            }
        }
        
    }

    void ControlFan()
    {
        if(!FanControl) return;

        if(Input.GetKeyDown(KeyCode.Q))
        {
            transform.Rotate(0f,0f,-90f,Space.World);
            quarterTurns--;
            // Returning here means only one key is handled per frame.
            return;
        }
        if(Input.GetKeyDown(KeyCode.E))
        {
             transform.Rotate(0f,0f,90f,Space.World);
             quarterTurns++;
             return;
        }
        if(Input.GetKeyDown(KeyCode.F))
        {
            // F starts the move whatever quarterTurns is. Only quarterTurns == 1 records the install
            // and gives control back.
            onPlayMove = true;
            
            if(quarterTurns == 1)
            {
                mainboardController.ChangeFaninstallStatus(true,true);
                FanControl = false;
                CameraMotion.instance.SetControl();
                PlayerManager.instance.ChangeGrab(Grab.Free);
                InventoryManager.instance.UseItem(Grab.FAN);
                AudioManager.ins.Play("Fan");
            }
           

        }
    }
    
    public void InstantFan()
    {
        instant = Instantiate(pref,SpawnOn);
        // Parented to this object so that rotating this transform turns the fan.
        instant.transform.SetParent(this.gameObject.transform);
        SetToControlFan();

        
    }

    public void SetToControlFan()
    {
        UISetting.instace.ShowCancelInven(false);
        FanControl = true;
        CameraMotion.instance.SetControl();
    }

    void MoveTowards(Transform transformto)
    {
        instant.transform.position = Vector3.MoveTowards(instant.transform.position , transformto.position , moveSpeed * Time.deltaTime);
        Vector3 dir = transformto.position - instant.transform.position;
        // Arriving at MoveTo with quarterTurns == 1 changes no flag, so the fan keeps targeting
        // MoveTo. Wrong turns set place and head back, and reaching SpawnOn stops the move.
        if(dir == Vector3.zero)
        {
            if(place)
            {
                place = false;
                onPlayMove = false;

            }
            else if(quarterTurns != 1)
            {
                place = true;
            }
            
        }
    }

}
