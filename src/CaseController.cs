/*
 * Drives the case side of assembly frame by frame: opening the front cover, adding the standoffs,
 * and moving the mainboard and PSU into place along waypoint paths. Buttons on a 3D canvas, shown
 * only while the case is held, start each step. Update checks the finish condition first, then
 * advances any PSU or mainboard motion, then gates the buttons from the flags and the standoff
 * animation. The shared MoveTowards walks one waypoint array using the single posi index.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaseController : MonoBehaviour
{
    [SerializeField] bool isCaseOpen;
    [SerializeField] bool isKnotCaseInstall;
    [SerializeField] bool isIOInstall;
    [SerializeField] bool isMBinstall;
    [SerializeField] bool isPSUinstall;
    [SerializeField] Animator caseFrontCoverAnim;
    [SerializeField] Animator caseBackCoverAnim;
    [SerializeField] Animator knotCaseAnim;
    [SerializeField] Animator iOAnim;
    [SerializeField] GameObject Canvas3D;
    [SerializeField] Button knotCaseBut;
    [SerializeField] Button caseCoverBut;
    [SerializeField] Button installMBBut;
    [SerializeField] Button installPSUBut;

    [Header("Mainboard")]
    [SerializeField] int posi;
    [SerializeField] bool isInstalling;
    [SerializeField] Transform[] MBInstallPosi;
    [SerializeField] Transform MainboardObj;

    [Header("PSU")]
    [SerializeField] bool isInstallingPSU;
    [SerializeField] Transform[] PSUInstallPosi;
    [SerializeField] Transform PSUObj;

    [Header("Pref")]
    [SerializeField] Transform knotCaseSpawner;
    [SerializeField] GameObject prefKnotCase;
    GameObject instantKnotCase;
    [SerializeField] Transform knotMBSpawner;
    [SerializeField] GameObject prefKnotMB;
    GameObject instantKnotMB;

    

    // Start is called before the first frame update
    void Start()
    {
        knotCaseBut.onClick.AddListener(KnotCaseInstall);
        caseCoverBut.onClick.AddListener(CaseCoverAnim);

        installMBBut.gameObject.SetActive(false);
        installMBBut.onClick.AddListener(InstallMBtoCase);
        installPSUBut.onClick.AddListener(InstallPSUtoCase);
    }

    // Update is called once per frame
    void Update()
    {
        // isEnd stays true once reached, so the isOver check keeps isOverNow, which toggles, from
        // firing again next frame.
        if(isEnd() && !GameOver.instance.isOver )
        {
            GameOver.instance.isOverNow(true);
        }
        PSUMovement();
        MainboardMovement();
        StateCheck();
        if(PlayerManager.instance.state == playerState.onCase)
        {
            // While the case is held its own collider is off, so the camera ray can reach the
            // parts behind it.
            GetComponent<BoxCollider>().enabled = false;
            if(isCaseOpen)
            {
                knotCaseBut.enabled = true;
                // This runs after MainboardMovement, so it has the last word on the PSU button
                // while the case is held.
                installPSUBut.enabled = !isInstalling;
            }   
            else
            {
                knotCaseBut.enabled = false;
                installPSUBut.enabled = false;
            }

        }
        else GetComponent<BoxCollider>().enabled = true;

        if(PlayerManager.instance.state == playerState.onFree)
        {
            caseFrontCoverAnim.GetComponent<BoxCollider>().enabled = false;
        }
        else caseFrontCoverAnim.GetComponent<BoxCollider>().enabled = true;

        // knotCaseAnim is filled by InstallKnotCase; before the standoffs exist, and while the
        // install-mainboard button is already shown, the check below is skipped.
        if(knotCaseAnim == null) return;
        if(installMBBut.gameObject.activeSelf) return;

        // The mainboard button appears only once the standoff animation is in its standoffIn
        // state, the board is not yet in, and the board reports every part on it finished.
        if(knotCaseAnim.GetCurrentAnimatorStateInfo(0).IsName("standoffIn"))
        {
            if(!isMBinstall)
            {

                if(MainboardObj.GetComponent<MainboardController>().isAllFinish())
                {
                    installMBBut.gameObject.SetActive(true);
                }

                
            }
        }

    }

    void StateCheck()
    {
        if(PlayerManager.instance.state == playerState.onCase)
        {
            Canvas3D.SetActive(true);
        }
        else Canvas3D.SetActive(false);
    }

    public bool CheckCaseOpen()
    {
        return isCaseOpen;
    }

    public bool isEnd()
    {
        // Success needs the cover closed again after all three installs; an open cover keeps the
        // game running.
        if(!isCaseOpen && isKnotCaseInstall && isMBinstall && isPSUinstall)
        {
            return true;
        }
        else return false;
    }

    public void CaseCoverAnim()
    {
        
        AudioManager.ins.Play("Skol");
        caseFrontCoverAnim.SetBool("state",!isCaseOpen);
        isCaseOpen = !isCaseOpen;
    }

    public void InstallKnotCase()
    {
        isKnotCaseInstall = true;
        instantKnotCase = Instantiate(prefKnotCase,knotCaseSpawner.position,knotCaseSpawner.rotation);
        instantKnotCase.transform.SetParent(knotCaseSpawner);
        knotCaseAnim = instantKnotCase.GetComponent<Animator>();
        AudioManager.ins.Play("Skol");
        knotCaseAnim.SetBool("state",true);
        knotCaseBut.gameObject.SetActive(false);
        
    }

    public void InstallMBtoCase()
    {
        isInstalling = true;
        MainboardObj.GetComponent<MainboardMovemonet>().isInstallMB = true;
        
        // isMBinstall is set at the click, before the board has finished moving; isInstalling
        // tracks the motion itself.
        isMBinstall = true;
        installMBBut.gameObject.SetActive(false);
        Debug.Log("Click");
    }

    public void InstallPSUtoCase()
    {
        isInstallingPSU = true;
        isPSUinstall = true;
        installPSUBut.gameObject.SetActive(false);
        Debug.Log("Click");
    }

    public void InstallIOCase()
    {
        iOAnim.SetBool("state",true);
    }

    void KnotCaseInstall()
    {
        
        InstallKnotCase();
        
    }

    void MainboardMovement()
    {
        if(isInstalling)
        {
            MoveTowards(MBInstallPosi,MainboardObj);
            installPSUBut.enabled = false;
        }
        else 
        {
            if(!isPSUinstall)
            {
                installPSUBut.enabled = true;
            }
        }
    }
    void MoveTowards(Transform[] transformto ,Transform obj)
    {
        // Past the last waypoint the object is parented to it and the flag is cleared, mainboard
        // first; posi returns to 0 for the next path. With three waypoints posi steps 0, 1, 2, and
        // at 3 the object is parented to the third.
        if(posi >= transformto.Length)
        {
            obj.SetParent(transformto[transformto.Length - 1]);
            if(isInstalling)
            {
                isInstalling = false;
            }
            else if(isInstallingPSU)
            {
                isInstallingPSU = false;
            }
            posi = 0;
        }else
        {
            
            obj.position = Vector3.MoveTowards(obj.position  , transformto[posi].position , 3f * Time.deltaTime); 
            Vector3 dir = transformto[posi].position - obj.position;
            dir = dir.normalized;
            obj.rotation = Quaternion.Slerp(obj.rotation,
            transformto[posi].rotation,5f * Time.deltaTime);

            // dir is zero only once MoveTowards has put the object on the waypoint, so the index
            // advances on arrival even if the slerped rotation has not caught up.
            if(dir == Vector3.zero)
            {
                posi++;   
            }
        }
    }

    void PSUMovement()
    {
        if(isInstallingPSU)
        {
            MoveTowards(PSUInstallPosi,PSUObj);
            // Each path disables the other's button while it runs, so the second path cannot be
            // started while the first is using posi.
            installMBBut.enabled = false;
        }
        else
        {
            if(!isMBinstall)
            {
                
                installMBBut.enabled = true;
            }
        }
    }
}
