/*
 * Handles in-app purchases through OpenIAB, limited to the Google store, on an object kept across
 * scene loads. Start maps each SKU and calls OpenIAB.init. The billing-supported callback marks
 * the service ready and queries inventory. The inventory result reapplies owned premium and pro
 * items and consumes any coin purchases still outstanding. PurchaseCall starts a purchase only
 * after that readiness. The success handler consumes coin packs, calls Data.PremiumPurchased for
 * the premium pack, or sets "RemoveAds" to 1 and removes the AdMob banner for pro. Handlers are
 * attached in OnEnable and detached in OnDisable, so callbacks are handled only while the object
 * is enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using OnePF;
public class InAppBtn : MonoBehaviour 
{
	/// <summary>
	/// These values are what purchaseSucceededEvent switches on and what GetPurchase looks up, so
	/// changing one changes which store item each branch handles.
	/// </summary>
	public const string SKU_100_COINS = "buy_100_coins_1";
	public const string SKU_150_COINS = "buy_150_coins_2";
	public const string SKU_200_COINS = "buy_200_coins_3";
	public const string SKU_250_COINS = "buy_2500_coins_4";
	
	public const string SKU_PREMIUM_PACK = "thispremium_pack";
	public const string SKU_BUY_PRO = "thisbuy_pro";
	
	private const string SKU = "sku";
	
	#region Private Fields
	
	/// <summary>
	/// Text of the most recent billing event; it is only written in this class.
	/// </summary>
	private string _label = string.Empty;
	#endregion Private Fields
	/// <summary>
	/// Stays false until billingSupportedEvent fires, and goes back to false on
	/// billingNotSupportedEvent; PurchaseCall ignores requests while it is false.
	/// </summary>
	private bool _isInitialized;

	/// <summary>
	/// Latest inventory from a successful query; it is replaced on each success.
	/// </summary>
	private OnePF.Inventory _inventory;

	private static Dictionary<string, int> tv;
	
	void OnEnable()
	{
		// Each += here has a matching -= in OnDisable; keeping the pairs matched stops a handler
		// from running twice after the object is re-enabled.
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	void OnDisable()
	{
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	void Awake()
	{
		// Keeps this object and its event subscriptions alive across scene changes, so purchase
		// callbacks still reach these handlers.
		DontDestroyOnLoad (gameObject);
	}
	
	// Use this for initialization
	void Start () {

		// map by sku: required for Amazon, for others is optional
		OpenIAB.mapSku(SKU_100_COINS, OpenIAB_Android.STORE_GOOGLE,"buy_100_coins_1");
		// Each call maps the SKU used in code to the SKU name sent to the Google store.
		OpenIAB.mapSku(SKU_150_COINS, OpenIAB_Android.STORE_GOOGLE,"buy_150_coins_2");
		OpenIAB.mapSku(SKU_200_COINS, OpenIAB_Android.STORE_GOOGLE,"buy_200_coins_3");
		OpenIAB.mapSku(SKU_250_COINS, OpenIAB_Android.STORE_GOOGLE,"buy_250_coins_4");

		OpenIAB.mapSku(SKU_PREMIUM_PACK, OpenIAB_Android.STORE_GOOGLE, "thispremium_pack");
		OpenIAB.mapSku(SKU_BUY_PRO, OpenIAB_Android.STORE_GOOGLE, "thisbuy_pro");

		string publicKey = @"YOUR_LONG_PUBLIC_KEY";

		//options parameter is not required
		Options options = new Options();
		options.checkInventory = false;
		//sets the mode in which the payload will be verified
		options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
		//prefferedStoreNames specifies from what stores you wish to make inventory checkup and if the item is not available make purchase
		options.prefferedStoreNames = new string[]{OpenIAB_Android.STORE_GOOGLE};
		// With Google as the only preferred and available store, the search strategy below can
		// only choose Google.
		options.availableStoreNames = new string[]{OpenIAB_Android.STORE_GOOGLE};
		// store keys for the according stores
		options.storeKeys = new Dictionary<string, string> {
			{ OpenIAB_Android.STORE_GOOGLE, publicKey },
		};
		options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
		// Transmit options and start the service
		OpenIAB.init( options );
	}



	#region Public Methods

	/// <summary>
	/// productType should be one of the SKU constants above; the purchase is sent with an empty
	/// payload string, and the call does nothing before billing is ready.
	/// </summary>
	public void PurchaseCall(string productType)
	{
		if (this._isInitialized)
		{
			OpenIAB.purchaseProduct(productType, "");
		}
	}

	#endregion Public Methods
	
	#region Event handling

	private void billingSupportedEvent()
	{
		this._isInitialized = true;
		Debug.Log("billingSupportedEvent");
		// The query names only the pro SKU, but the success handler still checks the returned
		// inventory for the premium and coin SKUs.
		OpenIAB.queryInventory(new string[]{SKU_BUY_PRO});

	}
	
	private void billingNotSupportedEvent(string error)
	{
		this._isInitialized = false;
		Debug.Log("billingNotSupportedEvent: " + error);
	}
	
	private void queryInventorySucceededEvent(Inventory inventory)
	{
		Debug.Log("queryInventorySucceededEvent: " + inventory);

		// A null inventory applies nothing, and leaves the label and the stored inventory
		// unchanged.
		if (inventory != null)
		{
			this._label = inventory.ToString();
			this._inventory = inventory;
			
			Purchase premiumPurchase = inventory.GetPurchase(SKU_PREMIUM_PACK);
			bool hasPremium = premiumPurchase != null;
			Debug.Log("User " + (hasPremium ? "HAS" : "HAS NOT") + " purchased premium pack");
			// This runs on every successful query, so an owner gets Data.PremiumPurchased again at
			// each start; this is how ownership is restored.
			if (hasPremium)
			{
				//code to handle premium pack
				Data.PremiumPurchased();
			}
			
			
			Purchase proPurchase = inventory.GetPurchase(SKU_BUY_PRO);
			bool hasPro = proPurchase != null;
			Debug.Log("User " + (hasPro ? "HAS" : "HAS NOT") + " purchased pro");
			// Same effect as a new pro purchase: ChartBoostGeneric reads "RemoveAds" and skips all
			// interstitials once it is 1.
			if (hasPro)
			{
				PlayerPrefs.SetInt("RemoveAds",1);
				PlayerPrefs.Save();
				GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().DestroyBanner();
			}

			// Coin purchases still owned, for example from an interrupted earlier session, are
			// consumed here so they can be bought again.
			Purchase purchase1 = inventory.GetPurchase(SKU_100_COINS);
			if (purchase1 != null) 
			{
				OpenIAB.consumeProduct(purchase1);
			}

			Purchase purchase2 = inventory.GetPurchase(SKU_150_COINS);
			if (purchase2 != null) 
			{
				OpenIAB.consumeProduct(purchase2);
			}
			Purchase purchase3 = inventory.GetPurchase(SKU_200_COINS);
			if (purchase3 != null) 
			{
				OpenIAB.consumeProduct(purchase3);
			}
			Purchase purchase4 = inventory.GetPurchase(SKU_250_COINS);

			if (purchase4 != null) 
			{
				OpenIAB.consumeProduct(purchase4);
			}

		}	
		
	}
	
	private void queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
				
		this._label = error;	
	}
	
	private void purchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("purchaseSucceededEvent: " + purchase);
		// The purchase is not checked for null before ToString and Sku are read.
		this._label = "PURCHASED:" + purchase.ToString();
		
		// Check which product was purchased
		switch (purchase.Sku) {
		
		// Coin packs are consumed right away; the consume-success handler only logs and updates
		// the label.
		case SKU_100_COINS:
			OpenIAB.consumeProduct(purchase);
			break;
		case SKU_150_COINS:
			OpenIAB.consumeProduct(purchase);
			break;
		case SKU_200_COINS:
			OpenIAB.consumeProduct(purchase);
			break;
		case SKU_250_COINS:
			OpenIAB.consumeProduct(purchase);
			break;
		case SKU_PREMIUM_PACK:
			Data.PremiumPurchased(); 
			break;
		case SKU_BUY_PRO:
			PlayerPrefs.SetInt("RemoveAds",1);
			PlayerPrefs.Save();
			GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().DestroyBanner();
			break;

		default:
			Debug.LogWarning("Unknown SKU: " + purchase.Sku);
			break;
		}
		
	}
	
	/// <summary>
	/// Only the message is logged and stored; errorCode is not used.
	/// </summary>
	private void purchaseFailedEvent(int errorCode, string errorMessage)
	{
		Debug.Log("purchaseFailedEvent: " + errorMessage);
		
		this._label = "Purchase Failed: " + errorMessage;
	}
	
	private void consumePurchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
		this._label = "CONSUMED: " + purchase.ToString();		
	}
	
	private void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
		this._label = "Consume Failed: " + error;
	}
	
	#endregion Event handling
}	
