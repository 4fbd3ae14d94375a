using UnityEngine;

public class Parking_Right : MonoBehaviour
{

		public Parking_Right ()
		{
				
		}
		
		public void OnTriggerEnter (Collider ParkingArea)
		{
				
				if (ParkingArea.gameObject.tag == "Player") {
						ParkingTrigger.Isouter_RightCollider = true;
				}
		}
		
		public void OnTriggerExit (Collider ParkingArea)
		{
				
				if (ParkingArea.gameObject.tag == "Player") {
						ParkingTrigger.Isouter_RightCollider = false;
				}
		}
}
