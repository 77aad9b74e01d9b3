// Stand-in for Unity IAP's Product, ProductDefinition, ProductCollection and PurchaseEventArgs.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class ProductDefinition
	{
		internal ProductDefinition(string id)
		{
			this.id = id;
		}

		public string id { get; }
	}

	public class Product
	{
		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
		}

		public ProductDefinition definition { get; }

		public bool availableToPurchase
		{
			// This is always true here; in Unity IAP it is false for a product the store did not
			// return.
			get { return true; }
		}
	}

	public class ProductCollection
	{
		private readonly List<Product> _products;

		internal ProductCollection(List<Product> products)
		{
			_products = products;
		}

		public Product WithID(string id)
		{
			return _products.Find(product => product.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}

		public Product purchasedProduct { get; }
	}
}
