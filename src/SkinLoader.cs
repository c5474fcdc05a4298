using UnityEngine;

// Puts the saved skin on every renderer of the player's train.
public class SkinLoader : MonoBehaviour
{
	public static SkinLoader Instance;

	void Awake()
	{
		Instance = this;
	}

	public void LoadSkin()
	{
		if (SkinSave.skin)
		{
			foreach (Renderer r in Train.player.GetComponentsInChildren<Renderer>(true))
			{
				r.material.SetTexture("_MainTex", SkinSave.skin);
			}
		}
	}
}
