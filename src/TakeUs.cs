/*
 * Hands out a list of item IDs one at a time. A taken slot is set to -1, and the object is
 * destroyed once its last slot is -1.
 */
using UnityEngine;
using System.Collections.Generic;

public class TakeUs : MonoBehaviour {
    public List<int> includedItems = new List<int>();
	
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
                    }
                    break;
                }
            }
            // Returns the first ID at or above zero, -1 if there is none, and -2 for an empty
            // list. Only the last slot decides destruction, so a list of 3 and 5 survives taking
            // the 3.
            if (includedItems[includedItems.Count - 1] == -1)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            s = -2;
        }
        return s;
    }
}
