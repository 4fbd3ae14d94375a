using UnityEngine;

public class Parking_Left : MonoBehaviour
{

		public Parking_Left ()
		{
			
		}
		
		
		public void OnTriggerEnter (Collider ParkingArea)
		{
				
				if (ParkingArea.gameObject.tag == "Player") {
						ParkingTrigger.Isouter_LeftCollider = true;
				}
		}
		
		public void OnTriggerExit (Collider ParkingArea)
		{
				
				if (ParkingArea.gameObject.tag == "Player") {
				   
						ParkingTrigger.Isouter_LeftCollider = false;


				}
		}
}
