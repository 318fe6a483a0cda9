/*
 * Registers each DBLoader.shopDts row of type "INAPP" as a consumable under its Name and starts
 * Unity IAP with this object as listener. _bInitializing blocks a second start while one is
 * pending. OnInitialized stores the controller and extensions, and IsInitialized needs both.
 * BuyProduct starts a purchase only after that and only for an available product; otherwise it
 * logs, shows the purchase-fail alert and, if not yet initialised, starts initialisation again.
 * ProcessPurchase hands each completed purchase to the lobby shop popup when one exists.
 */
using UnityEngine;
using UnityEngine.Purchasing;

// In-app purchases: registers the shop's INAPP products with the store and hands a bought
// product to the shop popup, which has the server check the receipt before rewarding.
public class MGPurchaser : MGSingleton<MGPurchaser>, IStoreListener
{

    IStoreController _storeController;
    IExtensionProvider _storeExtension;
    /// <summary>
    /// Cleared by both initialise callbacks, so after a failure the next InitializePurchasing or
    /// BuyProduct can try again.
    /// </summary>
    bool _bInitializing;

    public void generate()
    {
        _storeController = null;
        _storeExtension = null;
        _bInitializing = false;
    }

    bool IsInitialized()
    {
        return _storeController != null && _storeExtension != null;
    }

    public void InitializePurchasing()
    {
        if (IsInitialized() || _bInitializing)
        {
            return;
        }

        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        for (int i = 0; i < DBLoader.shopDts.Count; i++)
        {
            if (DBLoader.shopDts[i].Type.Equals("INAPP"))
            {
                builder.AddProduct(DBLoader.shopDts[i].Name, ProductType.Consumable);
            }
        }

        _bInitializing = true;
        UnityPurchasing.Initialize(this, builder);
    }

    public void BuyProduct(string productId)
    {
        if (!IsInitialized())
        {
            showFail("BuyProduct: store not initialized, " + productId);
            // The requested purchase is not queued; the player has to buy again once
            // initialisation has finished.
            InitializePurchasing();
            return;
        }

        Product product = _storeController.products.WithID(productId);
        if (product == null || !product.availableToPurchase)
        {
            showFail("BuyProduct: product not available, " + productId);
            return;
        }

        Debug.Log("BuyProduct: " + product.definition.id);
        _storeController.InitiatePurchase(product);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        _bInitializing = false;
        _storeController = controller;
        _storeExtension = extensions;
        Debug.Log("InitializePurchasing: OK");
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        _bInitializing = false;
        Debug.LogWarning("InitializePurchasing failed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        if (GameSceneClass._gLobbyUiRoot != null && GameSceneClass._gLobbyUiRoot._shopPopupObj != null)
        {
            GameSceneClass._gLobbyUiRoot._shopPopupObj.OnPurchaseSuccess(e);
        }
        // Returning Complete tells Unity IAP the transaction is finished, including when there was
        // no shop popup to receive it.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        showFail(string.Format("Purchase failed: {0}, {1}", product != null ? product.definition.id : string.Empty, failureReason));
    }

    void showFail(string log)
    {
        Debug.LogWarning(log);
        if (GameSceneClass._gUiRoot != null)
        {
            GameSceneClass._gUiRoot.ShowSimpleAlert(Global.getText("UI_Purchase_Fail"));
        }
    }
}
