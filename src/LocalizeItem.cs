/*
 * At Start, replaces this object's Text with the localized string for loc, initializing
 * Localizator first if it is not yet ready.
 */
using UnityEngine;

using UnityEngine.UI;

public class LocalizeItem : MonoBehaviour {
	public string loc;
	Text item;

	// Use this for initialization

		void Start () {
		

		item = GetComponent<Text>();
		
		if (!Localizator.isInited)
			Localizator.Init();

    item.text = "" + Localizator.GetString(loc);

	}

}
