// Stand-in for the Android billing plug-in's purchase manager. It talks to no store: it answers
// every request with an event on its next Update (as the plug-in answers later, from the store),
// and it answers UNPAID: setting up and reading the products succeed, but every purchase fails
// ("Billing unavailable"). Only a test's own SetPurchasesSucceed(true) makes purchases succeed.
// Nothing is bought, charged or sent.
using UnityEngine;
using System.Collections.Generic;

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager> {
	// Google Play billing response codes.
	public const int RESPONSE_OK = 0;
	public const int RESPONSE_BILLING_UNAVAILABLE = 3;
	public const int RESPONSE_ITEM_NOT_OWNED = 8;

	public const string BILLING_SETUP_FINISHED = "on_billing_setup_finished";
	public const string RETRIEVE_PRODUC_FINISHED = "on_retrieve_produc_finished";
	public const string PRODUCT_PURCHASED = "on_product_purchased";
	public const string PRODUCT_CONSUMED = "on_product_consumed";

	public AndroidInventory inventory = new AndroidInventory();

	bool purchasesSucceed;
	List<string> products = new List<string>();
	List<string> owned = new List<string>();
	Dictionary<string, List<DataEventHandlerFunction>> listeners = new Dictionary<string, List<DataEventHandlerFunction>>();
	List<CEvent> pending = new List<CEvent>();

	// For tests only: with true, purchases succeed and the SKU is owned until it is consumed.
	// Nothing in the game or the example calls it.
	public void SetPurchasesSucceed (bool succeed) {
		purchasesSucceed = succeed;
	}

	public void addProduct (string sku) {
		if (!products.Contains(sku)) products.Add(sku);
	}

	public void addEventListener (string name, DataEventHandlerFunction f) {
		List<DataEventHandlerFunction> list;
		if (!listeners.TryGetValue(name, out list)) {
			list = new List<DataEventHandlerFunction>();
			listeners[name] = list;
		}
		list.Add(f);
	}

	public void removeEventListener (string name, DataEventHandlerFunction f) {
		List<DataEventHandlerFunction> list;
		if (listeners.TryGetValue(name, out list)) list.Remove(f);
	}

	public void loadStore (string base64Key) {
		Debug.Log("Billing (stand-in): store set up for " + products.Count + " products, nothing sent");
		Answer(BILLING_SETUP_FINISHED, new BillingResult(RESPONSE_OK, "Setup successful.", null));
	}

	public void retrieveProducDetails () {
		Answer(RETRIEVE_PRODUC_FINISHED, new BillingResult(RESPONSE_OK, "Inventory refresh done.", null));
	}

	public void purchase (string sku) {
		BillingResult result;
		if (purchasesSucceed) {
			if (!owned.Contains(sku)) owned.Add(sku);
			string json = "{\"productId\":\"" + sku + "\",\"purchaseState\":0}";
			result = new BillingResult(RESPONSE_OK, "Success", new GooglePurchaseTemplate(sku, json));
		} else {
			result = new BillingResult(RESPONSE_BILLING_UNAVAILABLE, "Billing unavailable", new GooglePurchaseTemplate(sku, ""));
		}
		Debug.Log("Billing (stand-in): purchase " + sku + ": " + result.message + ", nothing charged");
		Answer(PRODUCT_PURCHASED, result);
	}

	public void consume (string sku) {
		BillingResult result;
		if (owned.Remove(sku)) {
			result = new BillingResult(RESPONSE_OK, "Success", new GooglePurchaseTemplate(sku, "{\"productId\":\"" + sku + "\"}"));
		} else {
			result = new BillingResult(RESPONSE_ITEM_NOT_OWNED, "Item not owned", new GooglePurchaseTemplate(sku, ""));
		}
		Answer(PRODUCT_CONSUMED, result);
	}

	// The answer goes out on the next Update, after the caller has had the chance to listen for it.
	void Answer (string name, BillingResult result) {
		pending.Add(new CEvent(name, result));
	}

	void Update () {
		if (pending.Count == 0) return;
		List<CEvent> due = new List<CEvent>(pending);
		pending.Clear();
		foreach (CEvent e in due) Dispatch(e);
	}

	void Dispatch (CEvent e) {
		List<DataEventHandlerFunction> list;
		if (!listeners.TryGetValue(e.name, out list)) return;
		// A listener may remove itself or others while the event goes round. A listener whose
		// object was destroyed (a scene that was left without removing it) is dropped.
		foreach (DataEventHandlerFunction f in list.ToArray()) {
			if (!list.Contains(f)) continue;
			Object owner = f.Target as Object;
			if ((object)owner != null && !owner) {
				list.Remove(f);
				continue;
			}
			f(e);
		}
	}
}
