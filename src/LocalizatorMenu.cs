/*
 * Localizes the menu's fixed labels once at Start by looking up keys with Localizator.GetString.
 * It also fills the rank labels from player statistics. The next-rank text appends the number
 * UtilSkill returns for the current level, and the rank title comes from the stored rank index.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizatorMenu : MonoBehaviour
{
    public Text Choose;
    public Text Choose2;
    public Text Buy;
    public Text View;

    public Text StartBtn;

    public Text RepairBtn;
    public Text RepairTitle;
	public Text FixRepairNow;

	public Text Passangers;
	public Text Fines;
	public Text Trips;
	public Text YourRank;
	public Text Level;

	public Text PassangersInfo;

	public Text RewardInfo;

	public Text RewardButton;

	int curLvl;

	public Text ExpText;
    public UILabel Lock;

    public Text NewRank;
    public Text Zvanie;

    void Start()
    {
        // Adding "" in front makes each result a string even when the lookup returns null.
        ExpText.text = "" + Localizator.GetString("exp");
        Lock.text = "" + Localizator.GetString("lock");

        Passangers.text = "" + Localizator.GetString("Passangers");
        Fines.text = "" + Localizator.GetString("Tickets");
        Trips.text = "" + Localizator.GetString("trips");
        YourRank.text = "" + Localizator.GetString("yourRank");
		Level.text = "" + Localizator.GetString("Level");

		RewardInfo.text = "" + Localizator.GetString("getReward") + "!";
		RewardButton.text = "" + Localizator.GetString("watchVideo");

		// StatisticPlayer.Instance and UtilSkill.Instance must already be set when this Start
		// runs.
		curLvl = StatisticPlayer.Instance.curLevel;
		int num = UtilSkill.Instance.HowNextRank(curLvl);
		NewRank.text = "" + Localizator.GetString("levelUp") + num;

		int zv = StatisticPlayer.Instance.zvanie;
		Zvanie.text =  "" + StatisticPlayer.Instance.GetNameRank(zv);


        // Choose and Choose2 show the same key.
        Choose.text = "" + Localizator.GetString("puton");
        Choose2.text = "" + Localizator.GetString("puton");
        View.text = "" +Localizator.GetString("view_noun");
        Buy.text = "" + Localizator.GetString("buy");
        StartBtn.text = "" + Localizator.GetString("start");
        RepairBtn.text = "" + Localizator.GetString("ss_repair");
        RepairTitle.text = "" + Localizator.GetString("ss_repair");
		FixRepairNow.text = "" + Localizator.GetString("ss_repnow");

		PassangersInfo.text = "" + Localizator.GetString("Passangers");

    }
}
