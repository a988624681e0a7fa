/*
 * Shows the end screen while isOver is set, with Space loading build scene 1 and Escape scene 0.
 * isOverNow flips isOver and camera control together, writes the play time as minutes and seconds,
 * and colours the result by the success flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
public class GameOver : MonoBehaviour
{
    public static GameOver instance;
    public bool isOver;
    [SerializeField] GameObject UI;
    [SerializeField] TextMeshProUGUI Status;
    [SerializeField] TextMeshProUGUI Timer;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if(isOver)
        {
            UI.SetActive(true);
            if(Input.GetKey(KeyCode.Space))
            {
                // Clearing isOver first stops a held key from starting another load on the
                // following frames.
                isOver = false;
                SceneManager.LoadSceneAsync(1);
            }
            else if(Input.GetKey(KeyCode.Escape))
            {
                isOver = false;
                SceneManager.LoadSceneAsync(0);
            }
        }
        else UI.SetActive(false);
    }

    public void isOverNow(bool happy)
    {
        isOver = !isOver;
        CameraMotion.instance.SetControl();
        float time = PlayerManager.instance.playTime;
        // Both parts are floored and padded to two digits: 125 seconds gives 02 : 05.
        string minute = Mathf.Floor(time / 60).ToString("00");
        string second = Mathf.Floor(time % 60).ToString("00");

        Timer.text = minute + " : " + second;
        if(happy) 
        {
            Status.text = "Success";
            Status.color = Color.green;
        }
        else 
        {
            Status.text = "Failed";
            Status.color = Color.red;
        }
    }
}
