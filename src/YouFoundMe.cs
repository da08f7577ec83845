/*
 * Marks a trunk as found the first time the player touches this trigger, storing a flag under the
 * parent Trunk's ID and then destroying itself. On Start the flag is read back, and the object is
 * removed at once if the flag was already set.
 */
using UnityEngine;

public class YouFoundMe : MonoBehaviour {
    private int saveAndLoad_ID;
    private string saveAndLoad_Name;
	
    void Start()
    {
        saveAndLoad_ID = gameObject.GetComponentInParent<Trunk>().saveAndLoad_ID;
        saveAndLoad_Name = "Trunk";
        if (Load())
        {
            Destroy(gameObject);
        }
    }
	
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            Save();
            Destroy(gameObject);
        }
    }
	
    void Save()
    {
        if (saveAndLoad_ID >= 0)
        {
            PlayerPrefs.SetInt(saveAndLoad_Name + saveAndLoad_ID + "Found", 1);
        }
    }
	
    bool Load()
    {
        bool s = false;
        if (saveAndLoad_ID >= 0)
        {
            // 1 means found, and the marker is then removed.
            int found = PlayerPrefs.GetInt(saveAndLoad_Name + saveAndLoad_ID + "Found", 0);
            // Any stored value other than 1 counts as not found.
            if (found == 1)
            {
                s = true;
            }
        }
        return s;
    }
}
