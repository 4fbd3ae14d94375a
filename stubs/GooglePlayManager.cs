// Stand-in for the Play Games achievements plug-in: the singleton and UnlockAchievement, which
// remembers and prints each achievement unlocked instead of sending it to a server.
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> where T : new ()
{
	static T created;

	public static T instance {
		get {
			if (created == null)
				created = new T ();
			return created;
		}
	}
}

public class GooglePlayManager
{
	public HashSet<string> unlocked = new HashSet<string> ();

	public void UnlockAchievement (string id)
	{
		unlocked.Add (id);
		Debug.Log ("Achievement unlocked: " + id);
	}
}
