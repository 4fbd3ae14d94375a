/*
 * Left edge sensor for a parking spot: raises ParkingTrigger's static left flag while a
 * Player-tagged collider is inside and clears it on exit.
 */
using UnityEngine;

public class Parking_Left : MonoBehaviour
{

		public Parking_Left ()
		{
			
		}
		
		
		public void OnTriggerEnter (Collider collider)
		{
				
				if (collider.gameObject.tag == "Player") {
						ParkingTrigger.Isouter_LeftCollider = true;
				}
		}
		
		public void OnTriggerExit (Collider collider)
		{
				
				if (collider.gameObject.tag == "Player") {
				   
						ParkingTrigger.Isouter_LeftCollider = false;


				}
		}
}
