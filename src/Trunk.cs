/*
 * Holds a list of item IDs that can be taken one at a time and keeps that list in PlayerPrefs
 * under keys prefixed with Trunk and saveAndLoad_ID. Start calls Load to overwrite the inspector
 * list with saved values. Each take that removes an item calls Save at once, so progress survives
 * reloads. A slot holding -1 is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class Trunk : MonoBehaviour {

    public List<int> includedItems = new List<int>();

    public int saveAndLoad_ID = -1;
    private string saveAndLoad_Name = "Trunk";
	
    void Start()
    {
        Load();
    }

    void Update()
    {
    }
	
    /// <summary>
    /// Same slot scheme as TakeUs, but the trunk is never destroyed. The call that takes the last
    /// item returns it; once every slot is taken it returns -2.
    /// </summary>
    public int take_item(bool takeThisItem)
    {
        int s = -1;
        if (includedItems.Count > 0)
        {
            for (int m_Pos = 0; m_Pos < includedItems.Count; m_Pos++)
            {
                if (includedItems[m_Pos] >= 0)
                {
                    s = includedItems[m_Pos];
                    if (takeThisItem)
                    {
                        includedItems[m_Pos] = -1;
                        Save();
                    }
                    break;
                }
            }
            if (s == -1)
            {
                s = -2;
            }
        }
        else
        {
            s = -2;
        }
        return s;
    }
	
	
    public void Save()
    {
        // The count is written even when the ID is negative.
        PlayerPrefs.SetInt(saveAndLoad_Name + saveAndLoad_ID + "Amount", includedItems.Count);
        if (saveAndLoad_ID >= 0)
        {
            for(int m_Pos = 0; m_Pos < includedItems.Count; m_Pos++)
            {
                // With ID 2 the keys are Trunk2n0, Trunk2n1 and so on, one per slot, beside
                // Trunk2Amount.
                PlayerPrefs.SetInt(saveAndLoad_Name + saveAndLoad_ID + "n" + m_Pos, includedItems[m_Pos]);
                print ("includedItems["+ m_Pos + "]: " + includedItems[m_Pos]);
            }
            
        }
    }
	
    private void Load()
    {
        if (saveAndLoad_ID >= 0)
        {
            // A missing count gives -1 and leaves the inspector values. A saved count larger than
            // the list is cut to the list's length, and a smaller one leaves the trailing slots as
            // set.
            int number = PlayerPrefs.GetInt(saveAndLoad_Name + saveAndLoad_ID + "Amount", -1);
            if (number >= 0)
            {
                for (int m_Pos = 0; m_Pos < number; m_Pos++)
                {
                    if (m_Pos < includedItems.Count)
                    {
                        includedItems[m_Pos] = PlayerPrefs.GetInt(saveAndLoad_Name + saveAndLoad_ID + "n" + m_Pos, includedItems[m_Pos]);
                    }
                }
            }
        }
    }
}
