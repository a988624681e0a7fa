/*
 * Passes a click on this grip to SlotRamManager with its Slot index.
 */
using UnityEngine;

public class Grip : MonoBehaviour
{
    public int Slot;
    
    public void PlayAnim()
    {
        SlotRamManager.instance.OnClickGrip(Slot);
    }
}
