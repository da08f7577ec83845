using UnityEngine;

/// <summary>
/// The player's inventory screen; GUI_shop switches it off while the shop is open.
/// </summary>
public class GUI_inventory : MonoBehaviour {
}
