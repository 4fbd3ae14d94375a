using UnityEngine;

public class LoadingScreen : MonoBehaviour
{

		public Texture loadingTexture;
		//tex for loading process

		bool loading = true;
		//check for loading state

		void Awake ()
		{
				// Kept across scene loads so the overlay can cover the scene that is loading.
				DontDestroyOnLoad (gameObject);
				//Object to not be destroyed at load
		}

		void Update ()
		{
				// Recomputed every frame, and OnGUI only draws while a load is in progress.
				if (Application.isLoadingLevel) {
						loading = true;
				} else {
						loading = false;
				}
		}
		//check Loading state

		void OnGUI ()
		{
				if (loading) {
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), loadingTexture);
				}
		}
		//draw Loading process in process 
}
