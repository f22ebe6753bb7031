/*
 * Registers the inspector's product ids with Unity IAP on Awake and keeps the controller handed
 * back on initialization. Each finished purchase is then passed to whichever static event matches
 * its product type.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the store's products: C_PRODUCTS are consumables (0 is 1000 diamonds, 1 is 2000), NC_PRODUCTS
/// non-consumables (0 is No Ads). A completed purchase raises the event of its kind; a failed one is only logged.
/// </summary>
public class PurchaseManager : MonoBehaviour, IStoreListener {

    public string[] C_PRODUCTS;
    public string[] NC_PRODUCTS;

    public static event Action<PurchaseEventArgs> OnPurchaseConsumable;
    public static event Action<PurchaseEventArgs> OnPurchaseNonConsumable;

    private IStoreController controller;

    /// <summary>
    /// Both arrays must be filled before Awake runs. Initialization finishes later, in
    /// OnInitialized.
    /// </summary>
    void Awake() {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (string id in C_PRODUCTS) {
            builder.AddProduct(id, ProductType.Consumable);
        }
        foreach (string id in NC_PRODUCTS) {
            builder.AddProduct(id, ProductType.NonConsumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Works only after OnInitialized has stored the controller; index picks an id from C_PRODUCTS.
    /// </summary>
    public void BuyConsumable(int index) {
        controller.InitiatePurchase(C_PRODUCTS[index]);
    }

    public void BuyNonConsumable(int index) {
        controller.InitiatePurchase(NC_PRODUCTS[index]);
    }

    public void OnInitialized(IStoreController storeController) {
        controller = storeController;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
        // Any type other than Consumable, not only NonConsumable, goes to the second event.
        if (args.purchasedProduct.definition.type == ProductType.Consumable) {
            if (OnPurchaseConsumable != null) OnPurchaseConsumable(args);
        } else {
            if (OnPurchaseNonConsumable != null) OnPurchaseNonConsumable(args);
        }
        // Complete is returned even when no handler is subscribed, so the purchase is marked
        // finished either way.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason) {
        Debug.Log("Purchase of " + product.definition.id + " failed: " + reason);
    }
}
