// Stand-ins for the Android billing plug-in's data types: the event (CEvent) that the purchase
// manager hands to its listeners, the result it carries (BillingResult), the purchase it
// describes (GooglePurchaseTemplate) and the inventory. They only hold values; nothing is sent.
using System.Collections.Generic;

public delegate void DataEventHandlerFunction (CEvent e);

public class CEvent {
	public string name;
	public object data;

	public CEvent (string name, object data) {
		this.name = name;
		this.data = data;
	}
}

public class BillingResult {
	public int response { get; private set; }
	public string message { get; private set; }
	public GooglePurchaseTemplate purchase { get; private set; }

	public bool isSuccess {
		get { return response == AndroidInAppPurchaseManager.RESPONSE_OK; }
	}

	public BillingResult (int response, string message, GooglePurchaseTemplate purchase) {
		this.response = response;
		this.message = message;
		this.purchase = purchase;
	}
}

public class GooglePurchaseTemplate {
	public string SKU;
	public string originalJson;

	public GooglePurchaseTemplate (string sku, string originalJson) {
		SKU = sku;
		this.originalJson = originalJson;
	}
}

public class AndroidInventory {
	public List<GooglePurchaseTemplate> purchases = new List<GooglePurchaseTemplate>();
}
