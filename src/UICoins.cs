using UnityEngine;

/// <summary>
/// Mirrors Stats.Exp into a label every frame; removes itself if no label is found.
/// </summary>
public class UICoins : MonoBehaviour {
    public UILabel label;
	// Use this for initialization
	void Start () {
        if(!label)
        label = GetComponent<UILabel>();
        if(!label) Destroy(this);
	}
	
	// Update is called once per frame
	void Update () {
        label.text = Stats.Exp.ToString();
	}
}
