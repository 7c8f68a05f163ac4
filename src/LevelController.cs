/*
 * Ensures the saved unlock count exists, with a default of 1, then marks that many level children
 * as playable. For each child index below the count it hides the child's first child and adds a
 * BoxCollider. A count of 3 opens children 0, 1 and 2.
 */
using UnityEngine;

public class LevelController : MonoBehaviour
{
	int UnlockedLevel;
	public GameObject Level;
	void Start ()
	{
		Constants.levelComplete = false;
		if (!PlayerPrefs.HasKey (Constants.Player_Last_Unlock)) {
			PlayerPrefs.SetInt (Constants.Player_Last_Unlock, 1);
		}
		UnlockedLevel = PlayerPrefs.GetInt (Constants.Player_Last_Unlock);
		
		for (int i = 0; i < Level.transform.GetChildCount(); i++) {
			
			if (i < UnlockedLevel) {


				Level.transform.GetChild (i).transform.GetChild (0).gameObject.SetActive (false);
				Level.transform.GetChild (i).gameObject.AddComponent<BoxCollider>();
			}
		}		
	}

	// Update is called once per frame
	void Update ()
	{
				
	}
}
