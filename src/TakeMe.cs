using UnityEngine;

public class TakeMe : MonoBehaviour {
    public int itemID = -1;
    public string saveAndLoad_Name; //type here an identifier for your object, make sure that every of your objects has an unique name!
    public int saveAndLoad_ID = -1; //every object of the same type (skulls...) needs its own and unique ID
	
    void Start()
    {
        Load();
    }
	
    /// <summary>
    /// Returns the item ID, or -1 if none is left. With takeThisItem false the ID is only peeked,
    /// yet the object is still saved.
    /// </summary>
    public int take_item(bool takeThisItem)
    {
        int s = -1;
        if (itemID >= 0)
        {
            s = itemID;
            if (takeThisItem)
            {
                itemID = -1;
            }
        }
        Save();
		
        // An emptied pickup is removed so it cannot be taken twice.
        if (itemID == -1)
        {
            Destroy(gameObject);
        }
        return s;
    }
	
	
	
    private void Save()
    {
        if (saveAndLoad_ID >= 0)
        {
            PlayerPrefs.SetInt(saveAndLoad_Name + saveAndLoad_ID, itemID);
        }
    }
	
    /// <summary>
    /// An object with a negative ID is never saved or loaded. A stored -1 means already taken, so
    /// the object removes itself on start.
    /// </summary>
    private void Load()
    {
        if (saveAndLoad_ID >= 0)
        {
            itemID = PlayerPrefs.GetInt(saveAndLoad_Name + saveAndLoad_ID, itemID);
            if (itemID == -1)
            {
                Destroy(gameObject);
            }
        }
    }
}
