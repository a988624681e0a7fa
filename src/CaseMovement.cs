/*
 * Moves the case between a held pose in front of the player and a rest pose, easing both position
 * and rotation each frame. CameraMotion sets the held state through PickUp. While held, L toggles
 * lockRotate, which freezes the case in place, and releasing it clears the lock.
 */
using UnityEngine;

public class CaseMovement : MonoBehaviour
{
    public static CaseMovement instance;
    [SerializeField] float moveSpeed = 10f;
    [SerializeField] float rotateSpeed = 10f;
    [SerializeField] bool lockRotate;
    [SerializeField] bool pickUP;

    [SerializeField] Transform frontPlayer;
    [SerializeField] Transform originalTrans;
    [SerializeField] Transform backTrans;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // This keeps a reference to the case's own Transform, so it follows the case rather than
        // recording where it started.
        originalTrans = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if(pickUP)
        {
            if(Input.GetKeyDown(KeyCode.L))
            {
                lockRotate = !lockRotate;
            }
            MoveTowards(frontPlayer);
        }else 
        {
            MoveTowards(backTrans);
            lockRotate = false;
        } 
    }

    public void PickUp(bool isPick)
    {
        pickUP = isPick;
    }

    void MoveTowards(Transform transformto)
    {
        if(lockRotate && pickUP) return;
        transform.position = Vector3.MoveTowards(transform.position , transformto.position , moveSpeed * Time.deltaTime);
        Vector3 dir = transformto.position - transform.position;
        // Rotation eases on after the position arrives, until the case faces the target's way.
        if(dir != Vector3.zero || transform.rotation != transformto.rotation)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation,
            transformto.rotation,rotateSpeed * Time.deltaTime); 
        }
    }
}
