/*
 * Pauses and resumes all audio through AudioListener.pause, only while the stored soundOnOff value
 * is 0, which GetInt also returns for a missing key.
 */
using UnityEngine;
using UnityEngine.UI;
public class soundControll : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void muteSound()
    {
        if (PlayerPrefs.GetInt("soundOnOff") == 0)
        {
            // Flips the state, so repeated calls alternate between mute and unmute.
            AudioListener.pause = !AudioListener.pause;
        }
    }

    public void sound_()
    {
        if (PlayerPrefs.GetInt("soundOnOff") == 0 && AudioListener.pause == true)
        {
            AudioListener.pause = false;
        }
    }
}
