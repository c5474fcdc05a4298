using UnityEngine;

public class MGC : MonoBehaviour 
{
	public GameObject MGButton;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Button visibility is updated only when the menu state changes, and shown only in Normal.
		if (NMenu.Instance.State != prev)
		{
			OnStateChanged();
			prev = NMenu.Instance.State;
		}
	}
	
	NMenu.NMenuState prev;
	void OnStateChanged()
	{
		MGButton.SetActive(NMenu.Instance.State == NMenu.NMenuState.Normal);
	}
}
