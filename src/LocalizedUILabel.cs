/*
 * A UILabel whose text is looked up once, in Start, from Localizator by key.
 */
using UnityEngine;

public class LocalizedUILabel : UILabel
{
	public string key;

	void Start()
	{
		text = Localizator.GetString(key);
	}
}
