/*
 * Main menu: on the first run, marked by _isLoginOnce not being True, it seeds default settings,
 * car 1 unlocked and sound on. It then applies the saved volume and sound state, shows the stored
 * score, and handles sound toggling, reset, quit and navigation. The warning panel blocks play and
 * the store link while open, and Escape toggles it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuBttn_Click : MonoBehaviour
{
		public const float DefaultVolumeLevel = 0.5f;
		public static int TotalScore;
		public static int Rateuspop;

		public Sprite[] soundBttnTexture;
		public Image soudnBttn;
		public GameObject warning_panel;
		public static string billingmessage;

		void Awake ()
		{	
		
		}
	
		void Start ()
		{
				
				string _isLoginOnce = PlayerPrefs.GetString ("_isLoginOnce");	
				if (_isLoginOnce != "True") {
						// First-run defaults; car1 set to 1 is what unlocks the first car on the
						// selection screen.
						PlayerPrefs.SetString ("_isLoginOnce", "True");
						PlayerPrefs.SetFloat ("SFXVolumeLevel", 1.0f);
						PlayerPrefs.SetFloat ("VolumeLevel", DefaultVolumeLevel);
				

						PlayerPrefs.SetString ("AD", "True");
						PlayerPrefs.SetInt ("Controller", 0);
						PlayerPrefs.SetInt ("car1", 1);
						PlayerPrefs.SetInt ("car", 1);
						PlayerPrefs.SetInt ("soundOnOff", 0);
				}
				if (_isLoginOnce == "True") {
						print (" isLoginOnce " + _isLoginOnce);
				}
				Debug.Log (PlayerPrefs.GetFloat ("VolumeLevel"));
				GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("VolumeLevel");
				GetComponent<AudioSource>().enabled = true;
				TotalScore = PlayerPrefs.GetInt ("TotalScore");
				Text Score = GameObject.Find ("ScoreText").GetComponent<Text> ();
				Score.text = "Score : " + TotalScore;
				Rateuspop = 0;
				if(PlayerPrefs.GetInt("soundOnOff") == 0 && AudioListener.pause == true) {
						AudioListener.pause = false;
				}

				// Sprite index 1 stands for muted and 0 for sound on, matching soundOnOff saved as
				// 1 or 0.
				if (AudioListener.pause) {
						soudnBttn.overrideSprite = soundBttnTexture [1];
				} else {
						soudnBttn.overrideSprite = soundBttnTexture [0];
				}
				Debug.Log (PlayerPrefs.GetInt ("soundOnOff"));
		}
		
		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.Escape)) {
						
						if (warning_panel.activeSelf == false) {
								warning_panel.SetActive (true);
						} else {
								warning_panel.SetActive (false);
						}
				}
		}

		public void resetGame ()
		{
				// Wiping every key and rerunning Start restores the first-run defaults, since
				// _isLoginOnce is gone.
				PlayerPrefs.DeleteAll ();
				Start ();
		}

		public void warning_cancel ()
		{
				warning_panel.SetActive (false);
		}

		public void soundOnOff ()
		{
				// Flips the global pause and saves 1 when muted, so other scenes' Start only
				// unpauses when it reads 0.
				AudioListener.pause = !AudioListener.pause;
				if (AudioListener.pause) {
						soudnBttn.overrideSprite = soundBttnTexture [1];
						PlayerPrefs.SetInt ("soundOnOff", 1);
				} else {
						soudnBttn.overrideSprite = soundBttnTexture [0];
						PlayerPrefs.SetInt ("soundOnOff", 0);
				}
				
		}
		public void Quit_app ()
		{
				Application.Quit ();
		}
		
		public void play ()
		{
				if (warning_panel.activeSelf == false)
						Application.LoadLevel ("Vehicleselect");
				
		}
		
		public void Moregames ()
		{
				if (warning_panel.activeSelf == false) {

						Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
				}
				
		}
}
