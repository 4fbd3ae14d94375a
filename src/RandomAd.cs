/*
 * Shows a random sprite from AdList on this Image; Update picks one whenever the static AdLoaded
 * flag is false, which Start sets, then sets it true.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomAd : MonoBehaviour {
	public Sprite[] AdList;
	public static int AdNumber;
	public static bool AdLoaded;
	int randomNumber, nextValue;
	bool newValue;
	
	void Start () {
		AdLoaded = false;
	}
	void Update () {
		if (AdLoaded == false) {
			loadAd();
		}
		}

	void loadAd()
	{
       AdNumber = Random.Range(0, AdList.Length);
       gameObject.GetComponent<Image>().overrideSprite = AdList[AdNumber];
      AdLoaded = true;
}
}
