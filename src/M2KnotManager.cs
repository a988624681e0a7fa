using UnityEngine;

public class M2KnotManager : MonoBehaviour
{
    [SerializeField] MainboardController mainboardController;
    [SerializeField] Animator knotAnim;
    public bool Status;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayAnim()
    {
        // Status mirrors what ChangeStatusM2Knot returns. CameraMotion reads it to block knot
        // clicks after the drive is fitted.
        Status = mainboardController.ChangeStatusM2Knot();
        knotAnim.SetBool("status",Status);
        AudioManager.ins.Play("SkolM2");
    }

}
