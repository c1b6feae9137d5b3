// Stand-in for Unity IAP (UnityEngine.Purchasing), in the smallest part of its shape: a store
// listener told of a purchase or of its failure, and a call that starts a purchase. There is no
// store here: every purchase fails as not paid. Only a test's own call may set pagaCompras.
namespace UnityEngine.Purchasing
{
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PaymentDeclined }

	public class ProductDefinition { public string id; }
	public class Product { public ProductDefinition definition; }
	public class PurchaseEventArgs { public Product purchasedProduct; }

	public interface IStoreListener
	{
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public class StoreController
	{
		public static bool pagaCompras;
		readonly IStoreListener listener;

		public StoreController(IStoreListener listener) { this.listener = listener; }

		public void InitiatePurchase(string productId)
		{
			Product produto = new Product { definition = new ProductDefinition { id = productId } };
			if (pagaCompras) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = produto });
			else listener.OnPurchaseFailed(produto, PurchaseFailureReason.PaymentDeclined);
		}
	}
}
