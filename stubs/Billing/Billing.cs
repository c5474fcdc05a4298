// Stand-in for the store and in-app billing (DDDStoreManager, InAppSubway): every purchase goes unpaid.
using UnityEngine;

public class DDDStoreManager
{
	public class Item
	{
		public string id;
		public bool bought;
	}

	static DDDStoreManager instance;
	public static DDDStoreManager Instance { get { return instance ??= new DDDStoreManager(); } }
	public bool inited = true;
	public Item[] nonconsumables = { new Item { id = "noads" } };

	public bool Buy(string id)
	{
		Debug.Log("Store: " + id + " not paid, nothing bought");
		return false;
	}
}

public class InAppSubway
{
	public static readonly InAppSubway Instance = new InAppSubway();
	public void BuyNoADS() { DDDStoreManager.Instance.Buy(DDDStoreManager.Instance.nonconsumables[0].id); }
}
