using UnityEngine;

public class CountObject : MonoBehaviour
{
	
	TrollyManagement _GamePlay;

	void Start ()
	{
		_GamePlay = FindObjectOfType (typeof(TrollyManagement)) as TrollyManagement;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Leaving the trigger detaches the object and counts it as gone. The parent check stops an
	/// object that is already detached from being counted twice.
	/// </summary>
	void OnTriggerExit (Collider collider)
	{

		if (collider.gameObject.tag == "D_obj") {
			if (collider.gameObject.transform.parent != null) {

				collider.gameObject.transform.parent = null;
			_GamePlay.totalObjectsLeft--;



			
				_GamePlay.CheckTarget ();
			}
		
		}

	
	}


	void OnTriggerEnter (Collider collider)
	{

		// Entering re-parents the object under objContainer when one exists and counts it back in.
		if (collider.gameObject.tag == "D_obj") {
			if (_GamePlay.objContainer) {
				collider.gameObject.transform.parent = _GamePlay.objContainer.transform;
			}
			
			
			_GamePlay.totalObjectsLeft++;
			_GamePlay.updateGameStatus ();
		}


	}
}
