/*
 * Callers ask to toggle one side or both. Update flips each requested side once, then clears the
 * requests, so several requests in one frame toggle a side only once. UpdateDoors closes both
 * sides and drops pending requests.
 */
using UnityEngine;

// Train doors per side; switch requests are latched and applied once per side on the next Update.
public class DoorsController : MonoBehaviour
{
	public static DoorsController Instance;
	private bool leftOpen, rightOpen, switchLeft, switchRight;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (switchLeft)
		{
			leftOpen = !leftOpen;
		}
		if (switchRight)
		{
			rightOpen = !rightOpen;
		}
		switchLeft = switchRight = false;
	}

	public void SwtichAllDoors()
	{
		switchLeft = switchRight = true;
	}

	public void SwtichAllDoors(bool left)
	{
		if (left)
		{
			switchLeft = true;
		}
		else
		{
			switchRight = true;
		}
	}

	public bool isOpenDoors()
	{
		return leftOpen || rightOpen;
	}

	public bool isLeftDoorsOpen()
	{
		return leftOpen;
	}

	public bool isRightDoorsOpen()
	{
		return rightOpen;
	}

	public void UpdateDoors()
	{
		leftOpen = rightOpen = switchLeft = switchRight = false;
	}
}
