/*
 * Connects the game to Unity IAP for one non-consumable no-ads product and three consumable
 * donations. The store controller is static, so initialization runs once and later instances reuse
 * it; purchase calls do nothing until OnInitialized has stored it. A completed no-ads purchase, or
 * a restore that finds its receipt, sets the Premium row of the Progress table to 1 and swaps the
 * no-ads button for the sold marker. Start does the same swap when that row already reads 1.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Events;

public class Purchaser : MonoBehaviour, IStoreListener
{
	public MainMenu mainmenu;
	public SQL sql;
    /// <summary>
    /// These fields are set only by OnInitialized, and IsInitialized needs both of them.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    public GameObject sold;
    public GameObject noadsbutton;
    public Translate1 translate;
    /// <summary>
    /// These identifiers must match the products defined in the store.
    /// </summary>
    private static string kProductIDNoAds = "com.norravo.zombieforest.noads";
    private static string kProductIDDonate1 = "com.norravo.zombieforest.donate1";
    private static string kProductIDDonate2 = "com.norravo.zombieforest.donate2";
    private static string kProductIDDonate3 = "com.norravo.zombieforest.donate3";
	private static string kProductNameGooglePlayConsumable =  "com.unity3d.test.services.purchasing.consumable";
	
	
	private static string kProductNameGooglePlayNonConsumable =   "com.unity3d.test.services.purchasing.nonconsumable";
	
	
	void Start() 
	{
        if (m_StoreController == null)
        {

            InitializePurchasing();
        }

        // Index 1 of the query result is compared as text with "1".
        if (sql.Query("SELECT * from Progress WHERE Name='Premium'", 2)[1] == "1")
            {
                noadsbutton.SetActive(false);
                sold.SetActive(true);

            }
	}
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		
		builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
        builder.AddProduct(kProductIDNoAds, ProductType.NonConsumable);
        builder.AddProduct(kProductIDDonate1, ProductType.Consumable);
        builder.AddProduct(kProductIDDonate2, ProductType.Consumable);
        builder.AddProduct(kProductIDDonate3, ProductType.Consumable);

        // Initialization is asynchronous; the store answers through OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    public void RestorePurchases()
    {
            // The store receipt is checked only when the local flag reads 0, so a profile that is
            // already premium is not rewritten.
            if (sql.Query("SELECT * from Progress WHERE Name='Premium'", 2)[1] == "0" && IsInitialized())
            {
                if (m_StoreController.products.WithID(kProductIDNoAds).hasReceipt)
                {
                    sql.NonQuery("UPDATE Progress set Value='1' WHERE Name='Premium'");
                    noadsbutton.SetActive(false);
                    sold.SetActive(true);
                }
            }
    }

    private bool IsInitialized()
    {
        return (m_StoreController != null && m_StoreExtensionProvider != null);
    }

    public void BuyNoAds()
    {
        BuyProductID(kProductIDNoAds);
    }

    public void BuyDonate1()
    {
        BuyProductID(kProductIDDonate1);
    }

    public void BuyDonate2()
    {
        BuyProductID(kProductIDDonate2);
    }

    public void BuyDonate3()
    {
        BuyProductID(kProductIDDonate3);
    }

    private void BuyProductID(string productId)
    {
        try
        {
            if (IsInitialized())
            {
                Product product = m_StoreController.products.WithID(productId);

                // WithID returns null for an unregistered identifier. The outcome of
                // InitiatePurchase arrives later in ProcessPurchase or OnPurchaseFailed.
                if (product != null && product.availableToPurchase)
                {
                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
                }
            }
            else
            {
            }

        }
        catch (Exception e)
        {
        }
    }
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {

        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }   
    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Ordinal comparison matches the identifier exactly. Donations need no local state, so
        // they only fall through to the return.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDNoAds, StringComparison.Ordinal))
        {
            sql.NonQuery("UPDATE Progress set Value='1' WHERE Name='Premium'");
            noadsbutton.SetActive(false);
            sold.SetActive(true);

        }
        else if (
            String.Equals(args.purchasedProduct.definition.id, kProductIDDonate1, StringComparison.Ordinal) |
            String.Equals(args.purchasedProduct.definition.id, kProductIDDonate2, StringComparison.Ordinal) |
            String.Equals(args.purchasedProduct.definition.id, kProductIDDonate3, StringComparison.Ordinal))
        {

		}
        // Complete tells the store the purchase is finished, which lets consumables be bought
        // again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
    }
}
