/*
 * Bottom edge sensor for a parking spot: raises ParkingTrigger's static bottom flag while a
 * Player-tagged collider is inside and clears it on exit.
 */
using UnityEngine;

public class Parking_Buttom : MonoBehaviour
{

		public Parking_Buttom ()
		{}
		public void OnTriggerEnter (Collider collider)
		{
				
				if (collider.gameObject.tag == "Player") {
						ParkingTrigger.Isouter_ButtomCollider = true;
				}
		}
		
		public void OnTriggerExit (Collider collider)
		{
				
				if (collider.gameObject.tag == "Player") {					
						ParkingTrigger.Isouter_ButtomCollider = false;

				}
		}
}
