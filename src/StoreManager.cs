/*
 * Sells two products through Unity IAP: a non-consumable ad removal and a consumable coin
 * exchange. Initialization starts in Awake and completes through the listener callbacks. Those
 * callbacks store the controller and extensions that the purchase and restore methods require.
 * ProcessPurchase matches the bought product's ID and applies its effect.
 */
using System;
using Garlalor.Utils;
using Velletec;
using UnityEngine;
using UnityEngine.Purchasing;

public class StoreManager : MonoSingleton<StoreManager>, IStoreListener
{
	private static string RemoveADProductId = "rabbitup_RemoveAD";

	private static string ExchangeCoinProductId = "rabbitup_ExchangeCoin";

	private IStoreController _storeController;
	private IExtensionProvider _extensionProvider;

	private void Awake()
	{
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		builder.AddProduct(RemoveADProductId, ProductType.NonConsumable);
		builder.AddProduct(ExchangeCoinProductId, ProductType.Consumable);

		// Initialization is asynchronous; OnInitialized or OnInitializeFailed is called later.
		UnityPurchasing.Initialize(this, builder);
	}

	public void PurchaseRemoveAD()
	{
		// The controller stays null until initialization succeeds, so calls made earlier do
		// nothing.
		if (_storeController != null)
		{
			Product product = _storeController.products.WithID(RemoveADProductId);
			// Unknown or unavailable products are ignored without feedback.
			if (product != null && product.availableToPurchase)
			{
				this._storeController.InitiatePurchase(product);
			}
		}
	}

	public void PurchaseExchangeCoin()
	{
		if (_storeController != null)
		{
			Product product = _storeController.products.WithID(ExchangeCoinProductId);
			if (product != null && product.availableToPurchase)
			{
				this._storeController.InitiatePurchase(product);
			}
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		_storeController = controller;
		_extensionProvider = extensions;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		LDebug.Log("OnInitializeFailed :" + error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		// IDs are compared case-insensitively.
		if (string.Equals(e.purchasedProduct.definition.id, RemoveADProductId, StringComparison.OrdinalIgnoreCase))
		{
			LDebug.Log("Purchased remove ad ");
			Lei31AdManager.Instance.RemoveControl.RemoveAd();
		}
		else if (string.Equals(e.purchasedProduct.definition.id, ExchangeCoinProductId, StringComparison.OrdinalIgnoreCase))
		{
					LDebug.Log("Purchased exchange coin ");
			App.Instance.Model.PurchasedExchangeCoin();
		}

		// Complete tells the store the transaction is finished. An unmatched ID is also completed,
		// with no effect.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
	{
		LDebug.Log("OnPurchaseFailed :" + r);
	}

	public void Restore()
	{
		// Restoring needs a successful initialization. It uses the Apple extension, and only
		// success or failure is logged.
		if (_extensionProvider != null)
		{
			_extensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions(this.OnTransactionsRestored);
		}
	}

	private void OnTransactionsRestored(bool isSuccess)
	{
		LDebug.Log("OnTransactionsRestored : " + isSuccess);
	}
}
