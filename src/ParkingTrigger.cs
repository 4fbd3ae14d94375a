/*
 * Detects a finished park: the car must be inside this inner trigger while none of the four outer
 * edge triggers, reported through static flags by the Parking_ scripts, is touched, and it must be
 * almost still. Then, once per parked flag, it hides the parent spot after 0.2 seconds and calls
 * enemyDown on the GamePlay found at start.
 */
using UnityEngine;
using System.Collections;

public class ParkingTrigger : MonoBehaviour
{
		public static bool Isouter_topCollider;
		public static bool Isouter_ButtomCollider;
		public static bool Isouter_LeftCollider;
		public static bool Isouter_RightCollider;
		public bool IsinnerCollider;
		public static GameObject PlayerCar;
		public static bool parked;
		bool vehicleStoped;
		bool vehicleStoped2;
		Transform bg;

		GamePlay parking;
  	
		void Start ()
		{
				IsinnerCollider = false;
				Isouter_topCollider = false;
				Isouter_ButtomCollider = false;
				Isouter_LeftCollider = false;
				Isouter_RightCollider = false;
				parking = (GamePlay)Object.FindObjectOfType (typeof(GamePlay));
				parked = false;
				bg = transform.parent.gameObject.transform.GetChild (0).transform;
				StartCoroutine (Initialize ());   
		}
		
		IEnumerator Initialize ()
		{
				// One second after start, removes the parent's Rigidbody and BoxCollider by type
				// name.
				yield return new WaitForSeconds (1f);			
				Destroy (transform.parent.gameObject.GetComponent ("Rigidbody"));
				Destroy (transform.parent.gameObject.GetComponent ("BoxCollider"));

		}
		
		
		void LateUpdate ()
		{
				if (IsinnerCollider && !Isouter_topCollider && !Isouter_ButtomCollider && !Isouter_LeftCollider && !Isouter_RightCollider) {
			
						// Speed under 0.01 counts as stopped; parked keeps levelComplete from
						// starting again on later frames.
						if (parking.PlayerVehicle.GetComponent<Rigidbody>().velocity.magnitude < .01f) {
								Debug.Log (parked);
								if (!parked) {
										Debug.Log ("Parked");
								parked = true;
										StartCoroutine (levelComplete ());
								}
						}
				}
		}
  
		public void OnTriggerEnter (Collider collider)
		{
				
				if (collider.gameObject.tag == "Player") {
						IsinnerCollider = true;
						// Re-entering clears the shared parked flag so a park can complete again.
						parked = false;
						Debug.Log (parked);
				}
		}
		
		public void OnTriggerExit (Collider collider)
		{
				
				if (collider.gameObject.tag == "Player") {
						IsinnerCollider = false;
						Debug.Log ("carExit");
				}
		}

		IEnumerator levelComplete ()
		{
				
				IsinnerCollider = false;

				yield return new WaitForSeconds (0.2f);
				transform.parent.gameObject.SetActive (false);
				parking.enemyDown ();
				parked = true;
		}
}
