// Stand-in for Unity IAP's ConfigurationBuilder and StandardPurchasingModule.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class StandardPurchasingModule
	{
		private static readonly StandardPurchasingModule _instance = new StandardPurchasingModule();

		private StandardPurchasingModule()
		{
		}

		public static StandardPurchasingModule Instance()
		{
			return _instance;
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> Products = new List<ProductDefinition>();

		private ConfigurationBuilder()
		{
		}

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			// The product type is ignored, so each product is kept by its id alone.
			Products.Add(new ProductDefinition(id));
			return this;
		}
	}
}
