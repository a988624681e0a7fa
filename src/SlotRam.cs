using UnityEngine;

public class SlotRam : MonoBehaviour
{
    public int Slot;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
