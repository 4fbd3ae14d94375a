/*
 * When a "trolly"-tagged collider enters this trigger, deactivates both that object and this one.
 */
using UnityEngine;

public class JointTrolly : MonoBehaviour
{

	void Start ()
	{

	}


	void Update ()
	{
	}

	void OnTriggerEnter (Collider collider)
	{
		if (collider.gameObject.tag == "trolly") {
			collider.gameObject.SetActive (false);
			transform.gameObject.SetActive (false);
		}
	}

	public void abcd ()
	{

	}
}
