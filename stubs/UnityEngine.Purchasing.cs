/*
 * Stand-in for the in-app billing service (not the service itself). It initializes and lists the
 * products asked for, answers every purchase as failed and every restore with nothing: no product
 * ever has a receipt.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined, Unknown }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}
	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}
	public interface IExtensionProvider { }
	public interface IGooglePlayConfiguration { void SetPublicKey(string key); }

	public class ProductDefinition
	{
		public string id;
		public ProductType type;
	}
	public class Product
	{
		public ProductDefinition definition;
		public bool availableToPurchase { get { return true; } }
		/// <summary>
		/// No product ever has a receipt here, while Unity IAP reports true for a product the
		/// player owns.
		/// </summary>
		public bool hasReceipt { get { return false; } }
	}
	public class ProductCollection
	{
		internal List<Product> all = new List<Product>();
		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}
	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder : IGooglePlayConfiguration
	{
		internal readonly ProductCollection products = new ProductCollection();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
		public T Configure<T>() { return (T)(object)this; }
		public void SetPublicKey(string key) { }
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.all.Add(new Product { definition = new ProductDefinition { id = id, type = type } });
			return this;
		}
	}

	class Store : IStoreController, IExtensionProvider
	{
		internal IStoreListener listener;
		public ProductCollection products { get; internal set; }
		public static int Attempts;
		public void InitiatePurchase(Product product)
		{
			Attempts++;
			// Every purchase fails at once as declined, unlike Unity IAP, which opens the store's
			// payment flow.
			listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store { listener = listener, products = builder.products };
			// Initialization succeeds within this call, while Unity IAP answers the listener
			// later.
			listener.OnInitialized(store, store);
		}
	}
}
