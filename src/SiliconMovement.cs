/*
 * Plays the silicone-applying animation and records silicone as installed. onPressing reveals the
 * hidden animator and starts a countdown; Update watches animator layer 0 and, the first time it
 * is in state "silicone", tells the mainboard, spends one silicone item and stops all later work.
 */
using UnityEngine;

public class SiliconMovement : MonoBehaviour
{
    [SerializeField] private MainboardController mainboardController;
    [SerializeField] private Animator animator;
    private bool isFinished = false;
    private bool countdown=false;
    private float count=3f;
    // Start is called before the first frame update
    void Start()
    {
        animator.gameObject.SetActive(false);   
    }

    // Update is called once per frame
    void Update()
    {
        if (isFinished){
            return;
        }

        if (animator.GetCurrentAnimatorStateInfo(0).IsName("silicone")){
            mainboardController.InstalledSilicon();
            isFinished = true;
            InventoryManager.instance.UseItem(Grab.SILICON);

        }
        if(countdown){
            // count starts at 3 and drops by one per second, so "Silicone" is requested every
            // frame for about 3 seconds.
            count -= 1f*Time.deltaTime;
            if (count >= 0){
                AudioManager.ins.Play("Silicone");
            }
        }
    }

    public void onPressing(){
        startCountdown();
        animator.gameObject.SetActive(true);
        animator.SetBool("pressSilicon",true);
    }

    public void onOut(){
        animator.SetBool("pressSilicon",false);
    }

    void startCountdown(){
        countdown=true;
    }
}
