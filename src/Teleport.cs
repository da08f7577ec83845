/*
 * Moves the player to newPosition when the Teleport button is pressed inside this trigger and
 * BagInventory.UseItem(11, neededMana) returns true. Otherwise it shows a hint on gui_console.
 * Entering and leaving the trigger set playerInTeleport, toggle touch zone 4 of the
 * TouchController on an object found by name, and switch particle emission on or off.
 */
using UnityEngine;
using System.Collections.Generic;

public class Teleport : MonoBehaviour {
    public GameObject gui_console;
	
    public GameObject player;
	
    public GameObject newPosition;
	
    public List<ParticleSystem> particleSys = new List<ParticleSystem>();
    public float neededMana = 1;
	
    private bool playerInTeleport;
	
    void Start()
    {
		
    }
	
    void Update ()
    {
        // The flag set by the trigger methods gates the button, so a press outside the trigger
        // does nothing.
        if (CFInput.GetButtonDown("Teleport")&&playerInTeleport)
        {
            bool hasMana = player.GetComponent<BagInventory>().UseItem(11, neededMana);
            if (hasMana)
            {
                player.transform.position = newPosition.transform.position;
            }
            else
            {
                gui_console.SendMessage("ShowHint", "You have too little mana. You need " + neededMana +"x Mana.");
            }
        }
    }
	
    void OnTriggerEnter(Collider col)
    {
        if (col.transform.tag == "Player")
        {
            playerInTeleport = true;
            GameObject.Find("Control Freak - FPP").GetComponent<TouchController>().touchZones[4].Enable();
            gui_console.SendMessage("ShowHint", "You need " + neededMana + " x mana to teleport");
            for (int m_Pos = 0; m_Pos < particleSys.Count; m_Pos++)
            {
                particleSys[m_Pos].enableEmission = true;
            }
        }
    }
	
    void OnTriggerExit(Collider col)
    {
        // Objects not tagged Player leave the flag, the touch zone and the particles as they are.
        if (col.transform.tag != "Player")
        {
            return;
        }
        playerInTeleport = false;
        GameObject.Find("Control Freak - FPP").GetComponent<TouchController>().touchZones[4].Disable();
        for (int m_Pos = 0; m_Pos < particleSys.Count; m_Pos++)
        {
            particleSys[m_Pos].enableEmission = false;
        }
    }
}
