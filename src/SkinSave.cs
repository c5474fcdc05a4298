using UnityEngine;

// The skin chosen in the menu, carried to the game scene.
public static class SkinSave
{
	public static Texture skin;

	public static void SetSkin(Texture t)
	{
		skin = t;
	}
}
