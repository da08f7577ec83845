/*
 * Counts tagged opponents inside this object's trigger, starting warning music on each entry and
 * stopping it once the count drops to zero or below.
 */
using UnityEngine;
using System.Collections.Generic;

public class ISeeYou : MonoBehaviour {

	public GameObject soundObject;
	private int opponentNumber;
	public List<string> opponentsTag = new List<string>();

	// Use this for initialization
	void Start () {
		opponentsTag.Add("Wolf");
		opponentsTag.Add("Rock");
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider col){

		// Every matching list entry counts, so a tag listed twice, such as one also added in
		// Start, changes the count by two.
		foreach (string tag in opponentsTag){
			if (col.tag == tag) {
				opponentNumber++;
				print ("nowy, Ilosc: "+ opponentNumber);
				soundObject.GetComponent<SoundManager>().PlayWarningMusic();
			}
		}
	}
	void OnTriggerExit(Collider col){

		foreach (string tag in opponentsTag){
			if (col.tag == tag) {
				opponentNumber--;
				print ("wylazl, Ilosc: "+ opponentNumber);
				if (opponentNumber <= 0){
					soundObject.GetComponent<SoundManager>().StopWarningMusic();
				}
			}
		}
	}
}
