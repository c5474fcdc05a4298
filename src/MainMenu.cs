/*
 * The play button puts the menu into depot state, hides the main panel and shows the depot that
 * DepoController registered.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public DepoController depo;
	public GameObject mainPanel;

	public void PlayButton()
	{
		NMenu.Instance.State = NMenu.NMenuState.Depo;
		mainPanel.SetActive(false);
		depo.gameObject.SetActive(true);
	}
}
