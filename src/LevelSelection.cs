/*
 * Level chooser: resumes audio when sound is saved as on, maps button index 0 to Level1 and any
 * other index to Level2, and goes to vehicle select on Escape.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{ 
		if(PlayerPrefs.GetInt("soundOnOff") == 0 && AudioListener.pause == true) {
			AudioListener.pause = false;
		}
		 GetComponent<AudioSource>().enabled = true;

	}

	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Vehicleselect");
		}


	}

	public void loadLevel (int i)
	{
		if (i == 0)
			Application.LoadLevel ("Level1");
		else
			Application.LoadLevel ("Level2");
	}

		public void LevelSelection_Back()

		{
				Debug.Log ("Load Velect Selection Screen");
				Application.LoadLevel ("MainMenu");
		} 
}
