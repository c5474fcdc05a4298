/*
 * Holds the menu's state, Normal or Depo, reached through a static instance.
 */
using UnityEngine;

public class NMenu : MonoBehaviour
{
	public enum NMenuState { Normal, Depo }
	public static NMenu Instance;
	public NMenuState State;

	void Awake()
	{
		Instance = this;
	}
}
