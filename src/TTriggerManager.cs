using UnityEngine;
using System.Collections.Generic;

// Holds every station trigger of the scene and keeps only a route's ones active.
public class TTriggerManager : MonoBehaviour
{
	public static TTriggerManager Instance;
	public List<TTrigger> triggers;

	void Awake()
	{
		Instance = this;
	}

	public void EnableTriggersOnly(List<TTrigger> list)
	{
		foreach (TTrigger t in triggers)
		{
			t.gameObject.SetActive(list.Contains(t));
		}
	}
}
