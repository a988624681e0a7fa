/*
 * Main menu that wires the play, settings and exit buttons in Start and plays a hover sound when
 * the pointer enters this object; AudioManager.ins must already exist.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class MainmenuManager : MonoBehaviour,IPointerEnterHandler
{
    [SerializeField] private Button playBut;
    [SerializeField] private Button settingBut;
    [SerializeField] private Button exitBut;
    // Start is called before the first frame update
    void Start()
    {
        playBut.onClick.AddListener(PlayGame);
        settingBut.onClick.AddListener(SettingGame);
        exitBut.onClick.AddListener(ExitGame);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void PlayGame(){
        AudioManager.ins.Play("OnClickButton");
        // Loads the scene at build index 1 in the background; the persistent AudioManager keeps
        // the click sound alive across the load.
        SceneManager.LoadSceneAsync(1);
    }

    void SettingGame(){

    }

    void ExitGame(){
        Application.Quit();
    }

    public void OnPointerEnter(PointerEventData eventdata){
        AudioManager.ins.Play("OnButton");
    }
}
