using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;

public class Fire : MonoBehaviour {
	
	public Fire()
	{
		
	}
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ButtonController1(Button button)
	{
		if(button.tag == "Fire")
		{
			
			Debug.Log("Fire");
		}
	}
}
