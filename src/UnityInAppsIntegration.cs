/*
 * Sets up Unity IAP for 18 consumable products and starts purchases. On each completed purchase it
 * credits the matching coin pack and asks a server whether the receipt checks out. The store
 * controller is held in static fields, so a later instance reuses an existing connection instead
 * of initializing again. iapids and Appcoinarr are parallel arrays, and the product at index i
 * grants Appcoinarr[i] coins. The server's answer does not undo the credit; it only decides
 * between analytics logging and setting the rubbishusers4_8 flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.UI;

public class UnityInAppsIntegration : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Set in Start. InitializePurchasing reads THIS.iapids, so it needs Start to have run.
    /// </summary>
    public static UnityInAppsIntegration THIS;
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    private int id;

    private string[] iapids = new string[]
    {
        "com.word.find.connect.crossword.scapes.puzzle.sale1",
        "com.word.find.connect.crossword.scapes.puzzle.sale2",
        "com.word.find.connect.crossword.scapes.puzzle.sale3",
        "com.word.find.connect.crossword.scapes.puzzle.sale4",
        "com.word.find.connect.crossword.scapes.puzzle.sale5",
        "com.word.find.connect.crossword.scapes.puzzle.sale6",
        "com.word.find.connect.crossword.scapes.puzzle.sale7",
        "com.word.find.connect.crossword.scapes.puzzle.sale8",
        "com.word.find.connect.crossword.scapes.puzzle.spsale1",
        "com.word.find.connect.crossword.scapes.puzzle.spsale2",
        "com.word.find.connect.crossword.scapes.puzzle.spsale3",
        "com.word.find.connect.crossword.scapes.puzzle.spsale4",
        "com.word.find.connect.crossword.scapes.puzzle.spsale5",
        "com.word.find.connect.crossword.scapes.puzzle.spsale6",
        "com.word.find.connect.crossword.scapes.puzzle.spsale7",
        "com.word.find.connect.crossword.scapes.puzzle.bigspsale1",
        "com.word.find.connect.crossword.scapes.puzzle.bigspsale2",
        "com.word.find.connect.crossword.scapes.puzzle.bigspsale3",
    };

    /// <summary>
    /// Coins per product, in the same order as iapids; for example, index 2 grants 1375.
    /// </summary>
    private int[] Appcoinarr = new int[] { 250, 750, 1375, 3000, 6500, 18750, 40000, 75000, 500, 1000, 1500, 2750, 5750, 12500, 35000, 1100, 1250, 750 };

    private static string[] kProductIDConsumableArray = new string[18];
    public string serverUrl = "http://203.0.113.10/IAP.php";

    private void Start()
    {
        THIS = this;
        if (m_StoreController == null) InitializePurchasing();
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
        
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Each ID is registered under the same string for both the Apple and Google Play stores.
        for (int i = 0; i < 18; i++) {
            kProductIDConsumableArray[i] = THIS.iapids[i];
            builder.AddProduct(kProductIDConsumableArray[i], ProductType.Consumable, new IDs
            {
                {kProductIDConsumableArray[i], AppleAppStore.Name},
                {kProductIDConsumableArray[i], GooglePlay.Name},
            });
        }
        // Initialization is asynchronous, and the controller becomes usable only when
        // OnInitialized stores it.
        UnityPurchasing.Initialize(this, builder);
        
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void BuyProductID( int n)
    {
        AD.ad.pauseType = 1;
        string productId = iapids[n];
        // Test mode skips the store and credits the product directly with an empty receipt.
        if (ShareClass.TestMode)
        {
            HandleProcessPurchase(productId, string.Empty);
            return;
        }

        try
        {
            
            if (IsInitialized())
            {
                Product product = m_StoreController.products.WithID(productId);
                // Unknown or unavailable products and an uninitialized store are only logged; the
                // caller gets no signal.
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            else
            {
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }
        catch (Exception e)
        {
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }

    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restoring is supported only on Apple platforms here; elsewhere it just logs.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) =>
            {
                Debug.Log("RestorePurchases continuing: " + result +
                    ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        // IsInitialized passes only once both of these are set.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Unity IAP calls this when a purchase succeeds, and the product ID and raw receipt are
        // passed on.
        return HandleProcessPurchase(args.purchasedProduct.definition.id, args.purchasedProduct.receipt);
    }

    public PurchaseProcessingResult HandleProcessPurchase(string productId, string productReceipt)
    {
        int aa = iapids.Length;
        // Every entry is scanned. A match credits coins, adds to the coins_puchase total and
        // stores hsales as the 1-based index, so the product at index 2 gives 1375 coins and
        // hsales 3.
        for (int i = 0; i < aa; i++)
        {
            if (iapids[i].Equals(productId))
            {
                scjinbi.bucAddcoin(Appcoinarr[i]);
                int coins_puchase = PlayerPrefs.GetInt("coins_puchase");
                PlayerPrefs.SetInt("coins_puchase", coins_puchase + Appcoinarr[i]);
                PlayerPrefs.SetInt("hsales", i+1);
                id = i;
                PurchaseVerify(productId, productReceipt);
                AD.ad.SetBannerViewState(false);
            }
        }

        // Complete is returned even for an unknown ID, so the store never keeps the transaction
        // pending.
        return PurchaseProcessingResult.Complete;
    }
    void PurchaseVerify(string productId, string productReceipt)
    {
        if ( ShareClass.TestMode)
        {
            StartCoroutine(IGetData(productId, serverUrl + "?inapp_purchase_data=&inapp_data_signature="));
            return;
        }

        string receipt = productReceipt;

        // The receipt is JSON whose Payload field is itself a JSON string holding json and
        // signature.
        JSONNode jsonData = SimpleJSON.JSON.Parse(receipt);

        JSONNode payload = SimpleJSON.JSON.Parse((string)jsonData["Payload"]);
        string in_app_purchase_data = payload["json"].Value;
        string inapp_data_signature = payload["signature"].Value;

        // Both values are converted from UTF-8 bytes to Base64 and then URL-escaped before they go
        // into the query string.
        string convert_inappdata_to_base64 = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(in_app_purchase_data));
        string convert2 = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(inapp_data_signature));

        string queryString = string.Format(serverUrl + "?inapp_purchase_data={0}&inapp_data_signature={1}", Uri.EscapeDataString(convert_inappdata_to_base64), Uri.EscapeDataString(convert2));
        StartCoroutine(IGetData(productId, queryString));
    }
    private IEnumerator IGetData(string productId, string queryString)
    {
        // A plain GET request; a network error leaves everything unchanged.
        WWW www = new WWW(queryString);
        yield return www;
        if (www.error == null)
        {
            // Only the exact body yes counts as verified. Any other reply sets rubbishusers4_8 and
            // sends an event.
            if (www.text.Equals("yes"))
            {
                NewCelue.IsbigR();
                cross.model.CommonDataManager.AddPurchasedCount();
                cross.analytice.AnalyticeManager.LogPurchaseItem(productId);
                cross.strategy.TestFullAdsHelper.LogPurchase(productId);
            }
            else
            {
                PlayerPrefs.SetInt("rubbishusers4_8", 1);
                testEvent.Gaevent("�����û�");
            }
        }
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
