using UnityEngine;

public class Parking_Buttom : MonoBehaviour
{

		public Parking_Buttom ()
		{}
		public void OnTriggerEnter (Collider ParkingArea)
		{
				
				if (ParkingArea.gameObject.tag == "Player") {
						ParkingTrigger.Isouter_ButtomCollider = true;
				}
		}
		
		public void OnTriggerExit (Collider ParkingArea)
		{
				
				if (ParkingArea.gameObject.tag == "Player") {					
						ParkingTrigger.Isouter_ButtomCollider = false;

				}
		}
}
