/*
 * Wraps the Android in-app purchase manager for five coin products. Init registers the products
 * and listeners and then connects the store. Once connected, the class requests product details,
 * and a successful reply sets the static ready flag. A successful purchase is consumed at once,
 * and only a successful consume sends VISAPurchaseSuccessHandler with the SKU to this game object;
 * any failure sends PurchaseFailedHandler. The connection and product-detail listeners remove
 * themselves when they fire.
 */
using UnityEngine;


public class GoogleIAP : MonoBehaviour
{
	private const string base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";
	
	private void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) 
	{
		// Consuming at once lets the same coin pack be bought again. The payout waits for
		// OnProductConsumed.
		Consume(purchase.SKU);
	}

	private void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) 
	{
		Debug.Log("Purchased success.");
		base.gameObject.SendMessage("VISAPurchaseSuccessHandler", purchase.SKU);
	}

	private void OnProductPurchased(CEvent e)
	{
		// The event data is cast with as, so a payload of another type leaves billingResult null.
		BillingResult billingResult = e.data as BillingResult;
		if (billingResult.isSuccess)
		{
			Debug.Log("Product Purchased :" + billingResult.purchase.SKU);
			this.OnProcessingPurchasedProduct(billingResult.purchase);
		}
		else
		{
			base.gameObject.SendMessage("PurchaseFailedHandler");
			Debug.Log("Product Purchase Failed" + billingResult.response.ToString() + " " + billingResult.message);
		}
		Debug.Log("Purchased Responce: " + billingResult.response.ToString() + " " + billingResult.message);
		
		Debug.Log(billingResult.purchase.originalJson);
	}
	
	private void OnProductConsumed(CEvent e)
	{
		BillingResult billingResult = e.data as BillingResult;
		if (billingResult.isSuccess)
		{
			
			Debug.Log("Product Consumed" + billingResult.purchase.SKU);
			this.OnProcessingConsumeProduct(billingResult.purchase);
		}
		else
		{
			base.gameObject.SendMessage("PurchaseFailedHandler");
			
			Debug.Log("Product Cousume Failed" + billingResult.response.ToString() + " " + billingResult.message);
		}
		Debug.Log("Cousume Responce: " + billingResult.response.ToString() + " " + billingResult.message);
	}
	
	private void OnBillingConnected(CEvent e)
	{
		BillingResult billingResult = e.data as BillingResult;
		SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener("on_billing_setup_finished", new DataEventHandlerFunction(this.OnBillingConnected));
		if (billingResult.isSuccess)
		{
			// Product details are requested only after a successful connection. On failure nothing
			// more is requested and isInited stays false.
			SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
			SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_retrieve_produc_finished", new DataEventHandlerFunction(this.OnRetrieveProductsFinished));
		}
		Debug.Log("Connection Responce" + billingResult.response.ToString() + " " + billingResult.message);
	}

	private void OnRetrieveProductsFinished(CEvent e)
	{
		BillingResult billingResult = e.data as BillingResult;
		SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener("on_retrieve_produc_finished", new DataEventHandlerFunction(this.OnRetrieveProductsFinished));
		if (billingResult.isSuccess)
		{
			// The flag is static, so every instance shares the ready state and it outlives scene
			// loads.
			GoogleIAP._isInited = true;
			Debug.Log("Retrive products SuccessBilling init complete inventory contains: " + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.purchases.Count + " products");
		}
		else
		{
			Debug.Log("Connection Responce" + billingResult.response.ToString() + " " + billingResult.message);
		}
		Debug.Log("Connection Responce: " + billingResult.response.ToString() + " " + billingResult.message);
	}

	/// <summary>
	/// Listeners are registered before loadStore so that the setup event has a handler when it
	/// fires. Call this once, because every call registers the purchase and consume handlers again.
	/// </summary>
	public void Init()
	{
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(GoogleIAP.SKU_ITEMCOIN_ONE);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(GoogleIAP.SKU_ITEMCOIN_TWO);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(GoogleIAP.SKU_ITEMCOIN_THREE);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(GoogleIAP.SKU_ITEMCOIN_FOUR);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(GoogleIAP.SKU_ITEM_COIN_FIVE);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_product_purchased", new DataEventHandlerFunction(this.OnProductPurchased));
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_product_consumed", new DataEventHandlerFunction(this.OnProductConsumed));
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_billing_setup_finished", new DataEventHandlerFunction(this.OnBillingConnected));
		SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore(GoogleIAP.base64EncodedPublicKey);
	}

	/// <summary>
	/// The result arrives later through OnProductPurchased, not as a return value.
	/// </summary>
	public void Purchase(string SKU)
	{
		SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(SKU);
	}

	private void Consume(string SKU)
	{
		SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(SKU);
	}

	/// <summary>
	/// Product identifiers registered with the store in Init; callers pass one of these to
	/// Purchase.
	/// </summary>
	public const string SKU_ITEMCOIN_ONE = "zergshuntjd.coin10000";

	public const string SKU_ITEMCOIN_TWO = "zergshuntjd.coin30000";

	public const string SKU_ITEMCOIN_THREE = "zergshuntjd.coin50000";

	public const string SKU_ITEMCOIN_FOUR = "zergshuntjd.coin100000";

	public const string SKU_ITEM_COIN_FIVE = "zergshuntjd.coin300000";

	/// <summary>
	/// Set only by OnRetrieveProductsFinished on success and never reset here.
	/// </summary>
	private static bool _isInited = false;

	public static bool isInited
	{
		get
		{
			return GoogleIAP._isInited;
		}
	}
}
