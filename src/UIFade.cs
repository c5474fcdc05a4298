using UnityEngine;

/// <summary>
/// Fades the widget out at a station and in between stations.
/// </summary>
public class UIFade : MonoBehaviour 
{
	private UIWidget widget;
	// Use this for initialization
	void Start () {
		widget = GetComponent<UIWidget>();
	}
	
	// Update is called once per frame
	void Update () {
		widget.alpha = Mathf.Lerp(widget.alpha, Train.player.currentStation ? 0 : 1, Time.deltaTime);
	}
}
