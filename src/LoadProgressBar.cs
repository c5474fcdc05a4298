/*
 * Drives a loading screen. Each frame the bar fills by about 0.2 per second until it reaches 0.9.
 * Then, if no start window is showing, it lets the pending async scene activate. While the
 * loader's own progress is between 0.9 and 1, the bar snaps to that value. The optional start
 * screen offers an interstitial or an ad-free purchase, and it is hidden when ads are disabled or
 * the first non-consumable is owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadProgressBar : MonoBehaviour 
{
	public Image loadIm;
	public GameObject startScreen;
	public static bool startWindow = true;
	public static bool showed;

	public Text timer;
	private int time = 10;

	[Header("Через сколько секунд показываем автобаннер:")]
	public int timeInput;

	void Awake()
	{
		if(!showed)
		{
			startWindow = false;
			startScreen.SetActive(startWindow);
		}else {
			startWindow = false;
			startScreen.SetActive(startWindow);
		}
	}

	void off()
	{
		startWindow = false;
	}

	void Start () 
	{
		if(AMEvents.Ad.Banner.IsAdDisabled())
		{
			startScreen.SetActive(false);
			startWindow = false;

			CancelInvoke("off");
			CancelInvoke("ShowAuto");
			CancelInvoke("TickTime");
		}

		if(DDDStoreManager.Instance.inited)
        {
            if(DDDStoreManager.Instance.nonconsumables[0].bought)
            {
                startScreen.SetActive(false);
                startWindow = false;
                
                CancelInvoke("off");
                CancelInvoke("ShowAuto");
                CancelInvoke("TickTime");
            }
        }
	}
	
	// Update is called once per frame
	void Update () {

		if(AMEvents.Ad.Banner.IsAdDisabled())
		{
			startScreen.SetActive(false);
		} else
			startScreen.SetActive(startWindow);

		// From empty, about 4.5 seconds of frames reach 0.9; after that, activation waits only for
		// startWindow to be false.
		if(loadIm.fillAmount >= 0.9 && startWindow == false)
		{
            CustomLevelLoader.Instance.levelAsync.allowSceneActivation = true;
		}else
			loadIm.fillAmount += Time.smoothDeltaTime * 0.2f;

        if (CustomLevelLoader.Progress >= 0.9 && CustomLevelLoader.Progress <= 1)
        {
            loadIm.fillAmount = CustomLevelLoader.Progress;
        }
	}
	
	public void ShowAuto()
	{
		// showed is static, so it stays set across scene loads and the offer is acted on at most
		// once.
		if(!showed)
		{
			AMEvents.Ad.Interstitial.ShowMandatoryInterstitial();
			showed = true;
			startWindow = false;
			startScreen.SetActive(false);
			CancelInvoke("TickTime");
		}

	}

	public void ShowBanner()
	{
		if(!showed)
		{
			showed = true;
			InAppSubway.Instance.BuyNoADS();
			startWindow = false;
			startScreen.SetActive(false);
			CancelInvoke("TickTime");
		}
	}

	void TickTime()
	{
		time--;
		timer.text = ""+time;
	}
}
