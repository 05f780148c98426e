/*
 * Starts the Soomla store in Start with goods built from the purchaseIDs set in the Inspector,
 * then subscribes to its purchase events. Each handler logs its event and appends it to a private
 * text buffer. Only a market purchase of the first ID has a further effect: it hides the ad banner
 * and saves a remove-ads flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Soomla;
using Soomla.Store;

public class SoomlaFoo : MonoBehaviour {
    /// <summary>
    /// Order matters: index 0 is the ID that removes ads, so the array needs at least one entry for
    /// OnMarketPurchase to index it.
    /// </summary>
    public string[] purchaseIDs;
    string s = "<nothing>";

    // Use this for initialization
    void Start () {


		Debug.Log ("Initialize Soomla Foo Purchase Items No-" + purchaseIDs.Length);

			// The store is initialized before the event handlers are attached.
			SoomlaStore.Initialize(new Soomla.SoomlaTest(purchaseIDs));
			StoreEvents.OnMarketPurchaseStarted += OnMarketPurchaseStarted;
			StoreEvents.OnMarketPurchase += OnMarketPurchase;
			StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
			StoreEvents.OnItemPurchased += OnItemPurchased;
			StoreEvents.OnUnexpectedErrorInStore += OnUnexpectedErrorInStore;
		}
	
	public void OnMarketPurchaseStarted(PurchasableVirtualItem pvi) {
		Debug.Log("OnMarketPurchaseStarted: " + pvi.ItemId);
		s += "OnMarketPurchaseStarted: " + pvi.ItemId;
	}

	public void OnItemPurchaseStarted(PurchasableVirtualItem pvi) {
		Debug.Log("OnItemPurchaseStarted: " + pvi.ItemId);
		s += "OnItemPurchaseStarted: " + pvi.ItemId;
	}

	public void OnMarketPurchase(PurchasableVirtualItem pvi, string item, Dictionary<string, string> parameters) {
		Debug.Log("OnMarketPurchase: " + pvi.ItemId);
		if (pvi.ItemId == purchaseIDs [0]) {
			remove_ads ();
			Debug.Log ("Test Purchased Successfully !");
		}
		s += "OnMarketPurchase: " + pvi.ItemId;
	}

	public void OnItemPurchased(PurchasableVirtualItem pvi, string item) {
		Debug.Log("OnItemPurchased: " + pvi.ItemId);
		s += "OnItemPurchased: " + pvi.ItemId;
	}

	public void OnStoreControllerInitialized () {
		Debug.Log ("OnStoreControllerInitialized");
		s += "OnStoreControllerInitialized";
	}

	public void OnUnexpectedErrorInStore(string err) {
		Debug.Log("OnUnexpectedErrorInStore" + err);
		s += "OnUnexpectedErrorInStore" + err;
	}

    public void remove_ads() {
        // Checking the saved flag first means the banner is hidden and the flag written only on
        // the first purchase; repeat purchases change nothing.
        if (!PlayerPrefsX.GetBool("jetfighter_remove_ads"))
        {
            ConsoliAds.Instance.HideBanner();
            PlayerPrefsX.SetBool("jetfighter_remove_ads", true);
        }
    }
    


}

namespace Soomla
{
	public class SoomlaTest : IStoreAssets
	{
		/// <summary>
		/// Static, so each new SoomlaTest replaces the array that GetGoods returns for every
		/// instance.
		/// </summary>
		public static VirtualGood[] goods;

		public SoomlaTest(string[] purchases)
		{
			
			goods = new VirtualGood[purchases.Length];
			for (int i = 0; i < purchases.Length; i++) {
				// IDs containing remove_ads become lifetime goods and all others single-use goods,
				// each listed on the market under its own ID as consumable at 0.99. For example,
				// ["x_remove_ads", "coins"] yields a LifetimeVG at index 0 and a SingleUseVG at
				// index 1.
				if (purchases [i].Contains ("remove_ads")) {
					goods [i] = new LifetimeVG ("No Ads", "Test purchase of MANAGED item.", purchases [i], new PurchaseWithMarket (new MarketItem (purchases[i], MarketItem.Consumable.CONSUMABLE, 0.99)));
				} else {
					goods [i] = new SingleUseVG ("No Ads", "Test purchase of MANAGED item.", purchases [i], new PurchaseWithMarket (new MarketItem (purchases[i], MarketItem.Consumable.CONSUMABLE, 0.99)));
				}
				Debug.Log("purchaseID:" + purchases[i]);
			}
			Debug.Log ("Constructor Ends ..!");
			Debug.Log ("Soomla Test Num of Purchase items in Goods Array- " + goods.Length);
		}

		public int GetVersion()
		{
			return 0;
		}

		/// <summary>
		/// The store is given no currencies, currency packs or categories, only the goods built in
		/// the constructor.
		/// </summary>
		public VirtualCurrency[] GetCurrencies()
		{
			return new VirtualCurrency[]{};
		}

		public VirtualCurrencyPack[] GetCurrencyPacks()
		{
			return new VirtualCurrencyPack[]{};
		}

		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[]{};
		}


		public VirtualGood[] GetGoods()
		{
			Debug.Log ("Get Goods call !");
			return goods;
		}
	}
}
