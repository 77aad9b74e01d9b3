// Stand-in for Unity IAP's UnityPurchasing: a store that answers every purchase unpaid.
using System;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		// Set only by a test's own call; purchases then succeed and reach ProcessPurchase.
		public static bool AnswerPaid;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store(listener, new ProductCollection(builder.Products.ConvertAll(definition => new Product(definition))));
			listener.OnInitialized(store, store);
		}

		private sealed class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			private readonly IStoreListener _listener;

			public Store(IStoreListener listener, ProductCollection products)
			{
				_listener = listener;
				this.products = products;
			}

			public ProductCollection products { get; }

			public void InitiatePurchase(Product product)
			{
				if (AnswerPaid)
				{
					_listener.ProcessPurchase(new PurchaseEventArgs(product));
				}
				else
				{
					_listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				}
			}

			public T GetExtension<T>()
			{
				return (T)(object)this;
			}

			public void RestoreTransactions(Action<bool> callback)
			{
				callback(true);
			}
		}
	}
}
