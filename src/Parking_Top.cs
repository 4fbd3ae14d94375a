/*
 * Top edge sensor for a parking spot: raises ParkingTrigger's static top flag while a
 * Player-tagged collider is inside and clears it on exit.
 */
using UnityEngine;

public class Parking_Top : MonoBehaviour
{

		public Parking_Top ()
		{

		}
		
		public void OnTriggerEnter (Collider collider)
		{
				
				if (collider.gameObject.tag == "Player") {
						ParkingTrigger.Isouter_topCollider = true;
				}
		}
		
		public void OnTriggerExit (Collider collider)
		{
				
				if (collider.gameObject.tag == "Player") {
						ParkingTrigger.Isouter_topCollider = false;


				}
		}

}
