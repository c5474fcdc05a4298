/*
 * Applies train skin textures picked in a colour menu and saves the choice per train in
 * PlayerPrefs. SetColorTrain fills the four swatches from AllColors starting at an offset and
 * remembers that offset. SetColor stores the swatch index under "trainColor" plus the current
 * train, adds the offset to pick the texture, and highlights the stored swatch. LoadSkin rebuilds
 * the index from a caller's offset plus the stored swatch: offset 4 and swatch 2 select texture 6.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeSkinTrain : MonoBehaviour 
{
	public static ChangeSkinTrain Instance;
	[Header("Materials Trains")]
	public Renderer[] MainVagon = new Renderer[3];
	[Header("Textures for Trains")]
	public Texture[] mVagonTexture = new Texture[12];
	public Image[] CurrentColor;
	public static int selectedSkin;
	public static int selectedTrain;
	public static int N;
	public static bool startMenu;

	public Image[] ColorInterface;
	public Color32[] AllColors;

	int tempSelect = 0;
	
	void Awake()
	{
		Instance = this;
		selectedSkin = 0;
		selectedTrain = 0;
		N = 4;
		startMenu = true;
		tempSelect = 0;
		for(int i = 0; i < 4; i++)
		{
			ColorInterface[i].color = AllColors[i];
		}
	}
	
	public void ChangeSkin(int i)
	{
		int train = MenuController.Instance.currentTrain;

		// Setting the texture on sharedMaterial changes every renderer that uses that material,
		// not just this one.
		MainVagon[train].sharedMaterial.SetTexture("_MainTex", mVagonTexture[i]);
		SkinSave.SetSkin(MainVagon[train].sharedMaterial.GetTexture ("_MainTex"));
	}

	public void LoadSkin(int koef)
	{
		int train = MenuController.Instance.currentTrain;

		int currentTextureInOffset = koef + PlayerPrefs.GetInt("trainColor" + train, 0);

		MainVagon[train].sharedMaterial.SetTexture("_MainTex", mVagonTexture[currentTextureInOffset]);
		SkinSave.SetSkin(MainVagon[train].sharedMaterial.GetTexture ("_MainTex"));
	}

	public void SetColorTrain(int train)
	{
		int temp = train;
		tempSelect = temp;

		for(int i = 0; i < 4; i++)
		{
			ColorInterface[i].color = AllColors[temp];
			temp += 1;
		}
	}

	public void SetColor(int i)
	{
		PlayerPrefs.SetInt("trainColor" + MenuController.Instance.currentTrain, i);
		PlayerPrefs.Save();
		int n = i + tempSelect;
		ChangeSkin(n);
		SetLastCurrent();
	}

	public void SetLastCurrent()
	{
		foreach(var x in CurrentColor)
			x.enabled = false;
		CurrentColor[PlayerPrefs.GetInt("trainColor" + MenuController.Instance.currentTrain, 0)].enabled = true;
	}
}
