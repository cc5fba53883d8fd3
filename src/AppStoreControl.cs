/*
 * Drives in-app purchases through the Google Play billing plugin classes GoogleIAB and
 * GoogleIABManager, and applies their results. Start publishes this component as the static
 * instance and subscribes the handlers to the plugin's events. StartPurchaseProccess locks out a
 * second purchase with isMakingPurchases and shows the processing message in place of the
 * transformations store. It then either buys a one-time product or tries to consume a pack. The
 * success handler credits the item in PlayerPrefs and shows a message. Every ending path reaches
 * FinishTransactions, which restores the UI and clears the lock and product state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class AppStoreControl : MonoBehaviour {

	/// <summary>
	/// Set in Start, so GetInstance returns null until this component's Start has run.
	/// </summary>
	[System.NonSerialized]
	public static AppStoreControl thisInstance;
	
	bool isTest;
	
	/// <summary>
	/// True from StartPurchaseProccess until FinishTransactions; while true, further purchase
	/// requests are ignored.
	/// </summary>
	public bool isMakingPurchases;
	
	public string activeProductName;
	public int activeQuantity;
	
    public bool iwfProductList;
    public bool iwfReceiptValidation;
    public bool iwfPurchase;
    public bool iwfRestoreTransaction;
	
	/// <summary>
	/// Remembers that HideStore closed the buy-transformations board, so ShowStore can reopen it.
	/// </summary>
	public bool wasShowingStore;
	
	public AppStoreControl()
	{
		isTest = true;
		activeProductName = string.Empty;
	}
	
	public static AppStoreControl GetInstance()
	{
		return thisInstance;	
	}
	
	public virtual void Start()
	{
		thisInstance = gameObject.GetComponent<AppStoreControl>();
		
		UpdateInAppRequests();
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void StartPurchaseProccess(string productName, int quantity)
	{
        Debug.Log("StartPurchaseProccess: " + productName + "," + quantity);
		
		if (isMakingPurchases)
		{
			return;
		}
		
		// The lock is set before any plugin call, so a second tap during the request is dropped at
		// the check above.
		isMakingPurchases = true;
		
		activeProductName = productName;
		activeQuantity = quantity;
		
		ShowRequest();
    		
		// Names are matched case-insensitively. Remove-ads and unlock-all are bought directly. The
		// four transformation packs are first consumed under their name plus a trailing
		// underscore, which is the form queried in billingSupportedEvent and matched in
		// AscPurchaseSuccessful. If the pack was never bought, AscComsumeCancelled turns the
		// failed consume into a purchase.
		if (activeProductName.ToLower() == "ringoremoveads")
		{
			GoogleIAB.purchaseProduct(activeProductName.ToLower());	
		}
		else if (activeProductName.ToLower() == "ringounlockallstages")
		{
			GoogleIAB.purchaseProduct(activeProductName.ToLower());	
		}
		else if (activeProductName.ToLower() == "ringotransformationpackgoldy")
		{
			GoogleIAB.consumeProduct(activeProductName.ToLower() + "_");
		}
		else if (activeProductName.ToLower() == "ringotransformationpacknemy")
		{
			GoogleIAB.consumeProduct(activeProductName.ToLower() + "_");
		}
		else if (activeProductName.ToLower() == "ringotransformationpackstarkey")
		{
			GoogleIAB.consumeProduct(activeProductName.ToLower() + "_");
		}
		else if (activeProductName.ToLower() == "ringotransformationpackrandom")
		{
			GoogleIAB.consumeProduct(activeProductName.ToLower() + "_");
		}
		
		Debug.Log ("Waiting for Receipt Validation..." + activeProductName.ToLower());
	}	
	
	public virtual void HideStore()
	{
		Debug.Log ("HideStore");
		
		// Only a board that was actually open is marked, so ShowStore never opens a board the
		// player was not viewing.
		if (LevelCompletion.GetInstance().showBuyTransformationsBoard)
		{
			wasShowingStore = true;
			LevelCompletion.GetInstance().showBuyTransformationsBoard = false;
		}
	}
	
	public virtual void ShowStore()
	{
		Debug.Log ("ShowStore");
		
		if (wasShowingStore)
		{
			wasShowingStore = false;
			
			// Charge numbers are refreshed before the board reappears, so it shows counts changed
			// by the purchase.
			GameObject.Find("BuyConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);
			LevelCompletion.GetInstance().showBuyTransformationsBoard = true;
		}
	
	}
	
	/// <summary>
	/// ShowRequest and HideRequest bracket a request: the store board is hidden under the
	/// processing message and brought back when the message goes away.
	/// </summary>
	public virtual void ShowRequest()
	{
		Debug.Log ("ShowRequest");
		
		HideStore();
		LevelCompletion.GetInstance().showProcessingPurchaseRequestMessage = true;
	}
	
	public virtual void HideRequest()
	{
		Debug.Log ("HideRequest");
		LevelCompletion.GetInstance().showProcessingPurchaseRequestMessage = false;
		ShowStore();
	}
	
	public virtual void CancelRequest()
	{
		Debug.Log ("CancelRequest");
		FinishTransactions();
	}	
	
	/// <summary>
	/// Acts as the common end of every purchase path. It removes the processing message, reopens
	/// the store board if it was hidden, and resets the lock, waiting flags and active product so
	/// the next StartPurchaseProccess is accepted.
	/// </summary>
	public virtual void FinishTransactions()
	{
		Debug.Log ("FinishTransactions");
		
		HideRequest();
		ShowStore();
		
		isMakingPurchases = false;
		iwfProductList = false;
        iwfReceiptValidation = false;
        iwfPurchase = false;
        iwfRestoreTransaction = false;	
		activeProductName = string.Empty;
		activeQuantity = 0;
	}
	
	/// <summary>
	/// Subscribes with +=, so each call would add another set of handlers; it is called once, from
	/// Start.
	/// </summary>
	public virtual void UpdateInAppRequests()
	{
        Debug.Log("UpdateInAppRequests");
		
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		
		// Purchase success and consume success both lead to AscPurchaseSuccessful. Both failure
		// events end in FinishTransactions, directly or after the retry in AscComsumeCancelled.
		GoogleIABManager.purchaseSucceededEvent += AscPurchaseSuccessful;
		GoogleIABManager.purchaseFailedEvent += AscPurchaseCancelled;
		GoogleIABManager.consumePurchaseSucceededEvent += AscConsumeSuccessful;
		GoogleIABManager.consumePurchaseFailedEvent += AscComsumeCancelled;
    }
	
	public virtual void billingSupportedEvent()
	{
		// The pack IDs carry the same trailing underscore that StartPurchaseProccess appends.
		string[] items = new string[]{"ringoremoveads","ringounlockallstages","ringotransformationpackgoldy_","ringotransformationpacknemy_","ringotransformationpackstarkey_","ringotransformationpackrandom_","test"};
		GoogleIAB.queryInventory(items);
		
    }	
    public virtual void billingNotSupportedEvent( string error )
	{
        Debug.Log("billingNotSupportedEvent: " + error);
    }
    public virtual void queryInventoryFailedEvent( string error )
	{
        Debug.Log("queryInventoryFailedEvent: " + error);
    }
	public virtual void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
        Debug.Log("queryInventorySucceededEvent" );
    }
	
	public virtual void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log ("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
	}		
	
	/// <summary>
	/// These list, receipt and restore handlers only clear their waiting flag, and on failure or
	/// restore completion also end the transaction.
	/// </summary>
	public virtual void AscProductListReceived(ArrayList lista)
	{
        Debug.Log("AscProductListReceived");
		
		iwfProductList = false;		
    }
	
	public virtual void AscProductListRequestFailed(string error)
	{
        Debug.Log("AscProductListRequestFailed: " + error);

		iwfProductList = false;
    }
	
	public virtual void AscReceiptValidationSuccessful()
	{
        Debug.Log("AscReceiptValidationSuccessful");
		
		iwfReceiptValidation = false;
    }
	
	public virtual void AscReceiptValidationFailed(string error)
	{
        Debug.Log("AscReceiptValidationFailed: " + error);

		iwfReceiptValidation = false;
		
		FinishTransactions();
    }
	
	public virtual void AscPurchaseFailed(string error)
	{
        Debug.Log("AscPurchaseFailed: " + error);

		iwfPurchase = false;
		
		FinishTransactions();
    }
	
	public virtual void AscPurchaseCancelled(string error)
	{
        Debug.Log("AscPurchaseCancelled: " + error);

		iwfPurchase = false;
		
		FinishTransactions();
    }
	
	public virtual void AscComsumeCancelled(string error)
	{
        Debug.Log("AscComsumeCancelled: " + error);
		
		iwfPurchase = false;
		
		// The product ID is the error text before the first colon, or the whole text if there is
		// none. For example, "abc_: cannot consume..." yields "abc_".
		int colonIndex = error.IndexOf(":");
		string thisProductName = colonIndex != -1 ? error.Substring(0, colonIndex) : error;
		
		// Only the not-yet-purchased consume error retries as a purchase, keeping
		// isMakingPurchases set so the purchase events finish the transaction. Any other consume
		// failure ends the transaction now.
		if (error.IndexOf("cannot consume") != -1 && error.IndexOf("not been purchased") != -1)
		{
			GoogleIAB.purchaseProduct(thisProductName.ToLower());	
		}
		else
		{
			FinishTransactions();
		}
    }
	
	public virtual void AscPurchaseSuccessful(GooglePurchase purchase)
	{
		string thisProductIdentifier = purchase.productId;
		
        Debug.Log("AscPurchaseSuccessful!");
        Debug.Log("transaction.productIdentifier:" + thisProductIdentifier);
		
		iwfPurchase = false;

		// Each ID is matched exactly in lower case, including the trailing underscore for packs.
		// An unknown ID grants nothing but still reaches FinishTransactions.
		int count = 0;
		if (thisProductIdentifier == "ringoremoveads")
		{
			Debug.Log("Removing All Ads!");
			// Stored in PlayerPrefs so the purchase persists across launches.
			PlayerPrefs.SetInt("PetItOut.adsRemoved", 1);
			
			TapjoyAndroid.destroyBanner();
			
            LevelCompletion.GetInstance().showAdsRemovedPurchasedMessage = true;
		}
		else if (thisProductIdentifier == "ringounlockallstages")
		{
			Debug.Log("Unlocking All Stages!");
			PlayerPrefs.SetInt("PetItOut.unlockAll", 1);
			PlayerPrefs.SetInt("PetItOut.everythingOpen", 1);
			AllMenus.everythingOpen = true;
			
            LevelCompletion.GetInstance().showUnlockAllPurchasedMessage = true;
		}
		else if (thisProductIdentifier == "ringotransformationpackgoldy_")
		{
			Debug.Log("+50 Goldy Transformations!");
			// Each pack adds 50 to its own TransformInto counter, read with a default of 0. For
			// example, a stored 3 becomes 53.
			count = PlayerPrefs.GetInt("TransformInto" + "PAPER",0);
			PlayerPrefs.SetInt("TransformInto" + "PAPER", count + 50);
			
            LevelCompletion.GetInstance().showConsumablePurchasedMessage = true;			
			
		    // Both the buy and the use button groups redraw their charge counts with the new
		    // totals.
		    GameObject.Find("BuyConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);		
		    GameObject.Find("UseConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);					
		}
		else if (thisProductIdentifier == "ringotransformationpacknemy_")
		{
			Debug.Log("+50 Nemy Transformations!");
			count = PlayerPrefs.GetInt("TransformInto" + "ADHESIVE",0);
			PlayerPrefs.SetInt("TransformInto" + "ADHESIVE", count + 50);
			
            LevelCompletion.GetInstance().showConsumablePurchasedMessage = true;			
			
		    GameObject.Find("BuyConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);		
		    GameObject.Find("UseConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);				
		}
		else if (thisProductIdentifier == "ringotransformationpackstarkey_")
		{
			Debug.Log("+50 Starkey Transformations!");
			count = PlayerPrefs.GetInt("TransformInto" + "RUBBER",0);
			PlayerPrefs.SetInt("TransformInto" + "RUBBER", count + 50);
			
            LevelCompletion.GetInstance().showConsumablePurchasedMessage = true;			
			
		    GameObject.Find("BuyConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);		
		    GameObject.Find("UseConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);					
		}
		else if (thisProductIdentifier == "ringotransformationpackrandom_")
		{
			Debug.Log("+50 Random Transformations!");
			count = PlayerPrefs.GetInt("TransformInto" + "RANDOM",0);
			PlayerPrefs.SetInt("TransformInto" + "RANDOM", count + 50);
			
            LevelCompletion.GetInstance().showConsumablePurchasedMessage = true;				

		    GameObject.Find("BuyConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);		
		    GameObject.Find("UseConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);					
		}
		
		FinishTransactions();
	}		
	
	public virtual void AscConsumeSuccessful(GooglePurchase purchase)
	{
		string thisProductIdentifier = purchase.productId;
		
		// A consumed pack is credited exactly like a purchase.
		AscPurchaseSuccessful(purchase);
	}	
	
	public virtual void AscRestoreTransactionsFailed(string error)
	{
        Debug.Log("AscRestoreTransactionsFailed: " + error);

		iwfRestoreTransaction = false;
		
		FinishTransactions();
	}
	
	public virtual void AscRestoreTransactionsFinished()
	{
        Debug.Log("AscRestoreTransactionsFinished");
		
		iwfRestoreTransaction = false;
		
		FinishTransactions();
		
	}
	
}
