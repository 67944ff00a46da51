using System.Collections.Generic;
using UnityEngine;
using Billing;

/// <summary>
/// Starts purchases at the store and grants what a completed purchase bought through
/// controllerMenu. Owned non-consumables come back from a restore through the same path.
/// </summary>
public class initializeInAppPurchases
{
    public static bool purchasesRestored = false;

    public const string productHints3 = "hints3";
    public const string productHintsAll = "hintsall";
    public const string productRemoveAds = "removeads";

    static initializeInAppPurchases instance;

    public static initializeInAppPurchases Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new initializeInAppPurchases();
            }
            return instance;
        }
    }

    initializeInAppPurchases()
    {
        Store.AddProduct(productHints3, ProductType.Consumable);
        Store.AddProduct(productHintsAll, ProductType.NonConsumable);
        Store.AddProduct(productRemoveAds, ProductType.NonConsumable);
    }

    public void BuyHints3()
    {
        buyProductID(productHints3);
    }

    public void BuyHintsAll()
    {
        buyProductID(productHintsAll);
    }

    public void BuyRemoveAds()
    {
        buyProductID(productRemoveAds);
    }

    /// <summary>
    /// Asks the store to restore; purchasesRestored is set when it answers.
    /// </summary>
    public void RestorePurchases()
    {
        Debug.Log("RestorePurchases started");
        Store.Restore((bool restored, List<string> owned) =>
        {
            Debug.Log("RestorePurchases answered: " + restored);
            purchasesRestored = restored;
            foreach (string productId in owned)
            {
                processPurchase(productId, true);
            }
        });
    }

    void buyProductID(string productId)
    {
        Debug.Log("Purchasing product " + productId);
        Store.Purchase(productId, processPurchase);
    }

    void processPurchase(string productId, bool paid)
    {
        if (!paid)
        {
            Debug.Log("Purchase not completed: " + productId);
            return;
        }
        Debug.Log("Purchase completed: " + productId);
        if (productId == productHints3)
        {
            controllerMenu.purchaseHintAmount();
        }
        else if (productId == productHintsAll)
        {
            controllerMenu.purchaseHintUnlock();
        }
        else if (productId == productRemoveAds)
        {
            controllerMenu.purchaseAdRemoval();
        }
    }
}
