/*
 * Handles placing an M.2 drive. CameraMotion calls Instant, which spawns the prefab under spawnOn
 * and takes camera input. Q and E turn this object by a half turn, and F returns input, marks the
 * drive installed, hides the M.2 zone, consumes the item and plays the insert animation.
 */
using UnityEngine;

public class M2Manager : MonoBehaviour
{
    [SerializeField] MainboardController mainboardController;
    [SerializeField] GameObject pref;
    [SerializeField] Transform spawnOn;
    GameObject instant;
    [SerializeField] bool M2Control;
    [SerializeField] bool onPlayMove;
    int num;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        OnCotrol();   
    }

    void OnCotrol()
    {
        if(!M2Control) return;

        if(Input.GetKeyDown(KeyCode.Q))
        {
            // Either key gives the same facing, since two half turns in opposite directions end at
            // the same angle.
            transform.Rotate(0f,0f,-180f,Space.World);
            return;
        }
        if(Input.GetKeyDown(KeyCode.E))
        {
             transform.Rotate(0f,0f,180f,Space.World);
             return;
        }

        if(Input.GetKeyDown(KeyCode.F))
        {
            CameraMotion.instance.SetControl();
            mainboardController.ChangeM2InstallStauts(true);
            mainboardController.EnableM2Zone(false);
            InventoryManager.instance.UseItem(Grab.M2);
            M2Control = false;
            onPlayMove = true;
            PlayAnim();

        }
    }

    void PlayAnim()
    {
        // onPlayMove was just set by F, so the animation starts on the spawned drive.
        if(onPlayMove)
        {
            Animator an = instant.GetComponent<Animator>();
            AudioManager.ins.Play("M2");
            an.SetBool("status",onPlayMove);
        }
    }
    
    public void Instant()
    {
        instant = Instantiate(pref,spawnOn);
        M2Control = true;
        CameraMotion.instance.SetControl();
    }

}
