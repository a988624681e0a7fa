/*
 * Holds player-wide state: a play-time clock shown on screen, the current view state and the held
 * item, which drives the mouse cursor. ChangeState forwards each change to UISetting.checkState so
 * the buttons follow; ChangeGrab swaps the cursor to the texture whose name matches the item.
 * instance and the cursor are set in Start, so Cursors needs at least one entry, and entry 0
 * serves as the empty-hand cursor.
 */
using UnityEngine;
using TMPro;

[System.Serializable]
public struct CursorData{
    public string name;
    public Texture2D image;
}

public enum Grab{
    Free = 0,
    CPU = 1,
    FAN = 2,
    SILICON = 3,
    RAM = 4,
    M2 = 5,
    SSD = 6,
    HDD = 7,
    PSU = 8,
}

public enum playerState{
    onMainboard = 0,
    onFree = 1,
    onCase = 2,
}

public class PlayerManager : MonoBehaviour
{
    public float playTime=0;
    [SerializeField] private TextMeshProUGUI textTimer;
    public static PlayerManager instance;
    public playerState state=playerState.onMainboard;
    [SerializeField] private Grab grabItem=Grab.Free;
    
    [SerializeField] private CursorData[] Cursors;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        Cursor.SetCursor(Cursors[0].image, Vector2.zero, CursorMode.Auto);
    }

    // Update is called once per frame
    void Update()
    {
        Timer();
    }

    void Timer(){
        // The clock stops counting once GameOver reports the game is over.
        if (GameOver.instance.isOver){
            return;
        }
        playTime += Time.deltaTime;
        // Minutes and seconds are each floored and padded to two digits: 125.7 s gives 2 and 5,
        // shown as "02 : 05".
        string min = Mathf.Floor(playTime /60).ToString("00");
        string sec = Mathf.Floor(playTime % 60).ToString("00");
        textTimer.text = min +" : "+sec;
        return;
    }

    public void ChangeState(playerState stateToChange){
        state = stateToChange;
        UISetting.instace.checkState();
    }

    public Grab getGrabItem(){
        return grabItem;
    }

    public void ChangeGrab(Grab grab){
        grabItem = grab;
        if (grab == Grab.Free){
            Cursor.SetCursor(Cursors[0].image, Vector2.zero, CursorMode.Auto);
            return;
        }

        // Only CPU, FAN, SILICON, RAM and M2 have a branch here; for SSD, HDD or PSU, or when no
        // entry carries the name, the cursor stays as it was.
        for (int i = 0; i < Cursors.Length; i++)
        {
            if (grab == Grab.CPU){
                if (Cursors[i].name == "CPU"){
                    Cursor.SetCursor(Cursors[i].image, Vector2.zero, CursorMode.Auto);
                    return;
                }

            }else if (grab == Grab.FAN){
                if (Cursors[i].name == "FAN"){
                    Cursor.SetCursor(Cursors[i].image, Vector2.zero, CursorMode.Auto);
                    return;
                }

            }else if (grab == Grab.SILICON){
                if (Cursors[i].name == "SILICON"){
                    Cursor.SetCursor(Cursors[i].image, Vector2.zero, CursorMode.Auto);
                    return;
                }

            }else if (grab == Grab.RAM){
                if (Cursors[i].name == "RAM"){
                    Cursor.SetCursor(Cursors[i].image, Vector2.zero, CursorMode.Auto);
                    return;
                }
            
            }else if (grab == Grab.M2){
                if (Cursors[i].name == "M2"){
                    Cursor.SetCursor(Cursors[i].image, Vector2.zero, CursorMode.Auto);
                    return;
                }

            }
        }
    }
}
