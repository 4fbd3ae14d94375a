using UnityEngine;

public class Parking_Top : MonoBehaviour
{

		public Parking_Top ()
		{

		}
		
		public void OnTriggerEnter (Collider ParkingArea)
		{
				
				if (ParkingArea.gameObject.tag == "Player") {
						ParkingTrigger.Isouter_topCollider = true;
				}
		}
		
		public void OnTriggerExit (Collider ParkingArea)
		{
				
				if (ParkingArea.gameObject.tag == "Player") {
						ParkingTrigger.Isouter_topCollider = false;


				}
		}

}
