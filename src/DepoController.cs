/*
 * In Start, registers itself as the depot of the scene's MainMenu.
 */
using UnityEngine;

public class DepoController : MonoBehaviour
{
	void Start()
	{
		FindObjectOfType<MainMenu>().depo = this;
	}
}
