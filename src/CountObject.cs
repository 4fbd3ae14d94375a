/*
 * Counts "D_obj" objects entering and leaving this trigger in TrollyManagement.totalObjectsLeft.
 * It parents each entering object under objContainer and detaches it on exit, then refreshes
 * status or checks the target.
 */
using UnityEngine;

public class CountObject : MonoBehaviour
{
	
	TrollyManagement trollyData;

	void Start ()
	{
		trollyData = FindObjectOfType (typeof(TrollyManagement)) as TrollyManagement;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerExit (Collider collider)
	{

		if (collider.gameObject.tag == "D_obj") {
			// Clearing the parent below means a second exit without a new entry is not counted
			// again.
			if (collider.gameObject.transform.parent != null) {

				collider.gameObject.transform.parent = null;
			trollyData.totalObjectsLeft--;



			
				trollyData.CheckTarget ();
			}
		
		}

	
	}


	void OnTriggerEnter (Collider collider)
	{

		if (collider.gameObject.tag == "D_obj") {
			if (trollyData.objContainer) {
				collider.gameObject.transform.parent = trollyData.objContainer.transform;
			}
			
			
			trollyData.totalObjectsLeft++;
			trollyData.updateGameStatus ();
		}


	}
}
