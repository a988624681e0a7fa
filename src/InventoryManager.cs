/*
 * Builds the inventory at start: every ItemSystem prefab in the Resources folder Item is appended
 * to itemSystems, spawned under Spawnzone, and recorded with its item type. UseItem removes one
 * spawned entry of the given type and always clears the player's grab.
 */
using System.Collections.Generic;
using UnityEngine;

public class InventoryManager : MonoBehaviour
{
    [System.Serializable] public struct itemLists
    {
        public Grab Type;
        public GameObject instant;
    }
    public static InventoryManager instance;
    [SerializeField] Transform Spawnzone;
    [SerializeField] List<ItemSystem> itemSystems;
    [SerializeField] List<itemLists> instantLists;

    

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        ItemSystem[] temp = Resources.LoadAll<ItemSystem>("Item"); 
        // Loaded prefabs are added after any entries already set in the inspector, and every entry
        // is spawned.
        for(int i = 0 ; i < temp.Length; i++)
        {
            itemSystems.Add(temp[i]);
        }
        for(int i = 0 ; i < itemSystems.Count; i++)
        {
            GameObject instant = Instantiate(itemSystems[i].gameObject,Spawnzone);
            ItemSystem items = instant.GetComponent<ItemSystem>();
            
            itemLists list;
            list.Type = items.HeaderText;
            list.instant = instant;
            instantLists.Add(list);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UseItem(Grab itemdel)
    {
        
        for(int i = 0 ; i < instantLists.Count ; i++)
        {
            if(instantLists[i].Type == itemdel)
            {
                Destroy(instantLists[i].instant);
                instantLists.RemoveAt(i);
                // Only the first match goes; with two RAM entries one stays. Stopping here also
                // avoids walking the list after RemoveAt has shifted it.
                break;
            }
        }
        PlayerManager.instance.ChangeGrab(Grab.Free);
    }
}
