/*
 * Controls the in-game buttons and the inventory panel. Start hides everything and wires the
 * clicks; checkState, called from PlayerManager.ChangeState, shows the inventory and back buttons
 * only in the mainboard or case views, and Update keeps the cancel button shown while an item is
 * held. Most handlers do nothing while CameraMotion withholds control.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISetting : MonoBehaviour
{
    public static UISetting instace;
    [SerializeField] private Button inventoryButton;
    [SerializeField] private Button backButton;
    [SerializeField] private GameObject inventoryUI;
    [SerializeField] private Button closeUI;
    [SerializeField] private Button cancelUI;
    // Start is called before the first frame update
    void Start()
    {
        instace = this;
        inventoryButton.gameObject.SetActive(false);
        backButton.gameObject.SetActive(false);
        inventoryUI.SetActive(false);
        cancelUI.gameObject.SetActive(false);
        inventoryButton.onClick.AddListener(showUI);
        backButton.onClick.AddListener(back);
        closeUI.onClick.AddListener(CloseInven);
        cancelUI.onClick.AddListener(CancelInven);
    }

    // Update is called once per frame
    void Update()
    {
        // ShowCancelInven ignores calls while the camera lacks control, so the cancel button keeps
        // its last visibility until control returns.
        if (PlayerManager.instance.getGrabItem() == Grab.Free){
            ShowCancelInven(false);
            return;
        }
        ShowCancelInven(true);
    }

    public void checkState(){
        if (PlayerManager.instance.state == playerState.onMainboard || PlayerManager.instance.state == playerState.onCase){
            inventoryButton.gameObject.SetActive(true);
            backButton.gameObject.SetActive(true);
        }else{
            inventoryButton.gameObject.SetActive(false);
            backButton.gameObject.SetActive(false);
        }
    }

    void showUI(){
        if (PlayerManager.instance.state == playerState.onMainboard){
            // Opening the inventory also drops any held item, resetting the cursor.
            inventoryUI.SetActive(true);
            PlayerManager.instance.ChangeGrab(Grab.Free);
        }
    }

    void back(){
        if (!CameraMotion.instance.GetControl()){
            return;
        }
        if (PlayerManager.instance.state == playerState.onMainboard){
            // BackToORG sets the state to onFree, which through checkState hides these buttons;
            // the case branch sets the same state itself after releasing the case.
            MainboardMovemonet.instance.BackToORG();
        }else if (PlayerManager.instance.state == playerState.onCase){
            CaseMovement.instance.PickUp(false);
            PlayerManager.instance.ChangeState(playerState.onFree);
        }
    }

    public void CloseInven(){
        if (!CameraMotion.instance.GetControl()){
            return;
        }
        inventoryUI.SetActive(false);
    }

    public void ShowCancelInven(bool isShow){
        if (!CameraMotion.instance.GetControl()){
            return;
        }
        cancelUI.gameObject.SetActive(isShow);
    }

    public void CancelInven(){
        if (!CameraMotion.instance.GetControl()){
            return;
        }
        PlayerManager.instance.ChangeGrab(Grab.Free);
        ShowCancelInven(false);
    }
}
