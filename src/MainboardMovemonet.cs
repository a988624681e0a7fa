/*
 * Moves a board object between a rest point and a point in front of the player, gliding and
 * turning it a little each frame. Update acts only while the camera grants control and the board
 * is not installed; while PickUp is set the board heads for frontPlayer, otherwise back to
 * backTrans. BackToORG ends carrying and tells PlayerManager the player is free.
 */
using UnityEngine;

public class MainboardMovemonet : MonoBehaviour
{
    [SerializeField] private float moveSpeed = 10f;
    [SerializeField] private float rotateSpeed = 10f;
    public static MainboardMovemonet instance;
    public bool isInstallMB = false;
    public bool PickUp = false;
    [SerializeField] private bool lockRotate = false;

    [SerializeField] private Transform frontPlayer;
    [SerializeField] private Transform originalTrans;
    [SerializeField] private Transform backTrans;
    void Start()
    {
        instance = this;
        originalTrans = transform;
    }
    void Update()
    {
        if (CameraMotion.instance.GetControl()){
            if (isInstallMB) {
                return;
            }
            if (PickUp)
            {
                // L toggles lockRotate; while it is on and the board is carried, MoveTowards exits
                // at once, so the board freezes in position as well as rotation.
                if (Input.GetKeyDown(KeyCode.L)){
                    lockRotate = !lockRotate;
                }
                if (backTrans != null)
                {
                    onMoving();
                }
            }
            else
            {
                MoveTowards(backTrans);
                lockRotate = false;
            }
        }
    }

    private void onMoving()
    {
        // Holding Space releases the board, yet this same frame still moves it toward the front
        // point once, since PickUp is already false.
        if (Input.GetKey(KeyCode.Space)){
            BackToORG();
        }
        MoveTowards(frontPlayer);
    }

    public void BackToORG(){
        PickUp = false;
        PlayerManager.instance.ChangeState(playerState.onFree);
        PlayerManager.instance.ChangeGrab(Grab.Free);
    }

    void MoveTowards(Transform transformto)
    {
        if (lockRotate && PickUp){
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, transformto.position, moveSpeed * Time.deltaTime);

        Vector3 move = transformto.position - transform.position;
        if (move != Vector3.zero || transform.rotation != transformto.rotation)
        {
            // The eased turn covers a fraction rotateSpeed * deltaTime (0.2 at 50 fps) and goes on
            // after the board arrives, until it faces the target's way.
            transform.rotation = Quaternion.Slerp(transform.rotation, transformto.rotation, rotateSpeed * Time.deltaTime);
        }
    }
}
