/*
 * Right edge sensor for a parking spot: raises ParkingTrigger's static right flag while a
 * Player-tagged collider is inside and clears it on exit.
 */
using UnityEngine;

public class Parking_Right : MonoBehaviour
{

		public Parking_Right ()
		{
				
		}
		
		public void OnTriggerEnter (Collider collider)
		{
				
				if (collider.gameObject.tag == "Player") {
						ParkingTrigger.Isouter_RightCollider = true;
				}
		}
		
		public void OnTriggerExit (Collider collider)
		{
				
				if (collider.gameObject.tag == "Player") {
						ParkingTrigger.Isouter_RightCollider = false;
				}
		}
}
