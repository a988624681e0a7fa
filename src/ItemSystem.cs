/*
 * One inventory card: Start fills the header from the item type's name, sets its image, and adds a
 * text line per detail entry. Its button makes that type the player's grab in free state and swaps
 * the open inventory for the cancel button.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemSystem : MonoBehaviour
{
    [Header("Pref")]
    [SerializeField] GameObject textPref;
    [Header("Obj")]
    [SerializeField] TextMeshProUGUI header;
    [SerializeField] GameObject detail;
    [SerializeField] Image image;
    [SerializeField] Button useButton;
    [Header("Data")]
    public Grab HeaderText;
    public string[] detailText;
    public Sprite imageShow;
    // Start is called before the first frame update
    void Start()
    {
        init();
        useButton.onClick.AddListener(useItem);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void init()
    {
        header.text = HeaderText.ToString();
        image.sprite = imageShow;
        for(int i = 0 ; i < detailText.Length ; i++)
        {
            var GO = Instantiate(textPref,detail.transform);
            TextMeshProUGUI text = GO.GetComponent<TextMeshProUGUI>();
            text.text = detailText[i];
        }
    }

    void useItem()
    {
        PlayerManager.instance.ChangeState(playerState.onFree);
        // Setting the grab here is what the CameraMotion click branches later check.
        PlayerManager.instance.ChangeGrab(HeaderText);
        UISetting.instace.CloseInven();
        UISetting.instace.ShowCancelInven(true);
    }
}
