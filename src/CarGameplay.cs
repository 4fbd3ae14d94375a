/*
 * Applies damage to the shared GamePlay state when this object collides with something, and fails
 * the level when it enters a "water" trigger. Start caches the GamePlay instance and the purchased
 * upgrade level "buyLevel_2". OnCollisionEnter turns impact speed into lost life and hands failure
 * to GamePlay.levelFailed. killNow destroys the stored particle object after a delay.
 */
using UnityEngine;
using System.Collections;

public class CarGameplay : MonoBehaviour
{

	public GameObject partical_prefab;
	bool ispartical;
	GameObject particalobject;
	GamePlay player_State;
	bool carActive;
	bool carDown;
	int HealthBonus;

	void Start ()
	{
		HealthBonus = PlayerPrefs.GetInt ("buyLevel_2");
		player_State = FindObjectOfType (typeof(GamePlay)) as GamePlay;
		ispartical = false;
	

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider collider)
	{
		if (collider.gameObject.tag == "water") {
			

			player_State.levelFailed ();

		}

	}


	void OnCollisionEnter (Collision collision)
	{  
	
	
		if (GamePlay.GameStart) {

			// Impacts no faster than HealthBonus cost nothing, and each upgrade level also lowers
			// the cost per unit of speed; e.g. with HealthBonus 2, a speed of 7.6 costs (int)7.6 *
			// 3 = 21 life.
			if (collision.relativeVelocity.magnitude > HealthBonus) {

				player_State.life -= (int)(collision.relativeVelocity.magnitude) * (5 - HealthBonus);

				player_State.updateStatus ();
					

				if (player_State.life <= 0) {
					player_State.life = 0;
				player_State.levelFailed ();

					
				}
			
			}


		}


	
		if (collision.gameObject.tag == "ground" && !GamePlay.GameStart)
			return;	       
		
	}

	public void killSelf (float timeKill)
	{
		StartCoroutine (killNow (timeKill));
	}

	public IEnumerator Enemy ()
	{

		yield return new WaitForSeconds (1f);

	

		yield return new WaitForSeconds (0.5f);
	}

	public IEnumerator killNow (float timeKill)
	{

		yield return new WaitForSeconds (timeKill);
		Destroy (particalobject);
		yield return new WaitForSeconds (0.5f);

	}

}
