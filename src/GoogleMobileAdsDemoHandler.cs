/*
 * A purchase is valid only for the single listed test SKU; a finished purchase is completed and
 * reported through GoogleMobileAdsDemoScript's output message.
 */
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoHandler : IInAppPurchaseHandler {
    private readonly string[] validSkus = new string[] { "android.test.purchased" };
    public string AndroidPublicKey {
        get { return null; }
    }

    public void OnInAppPurchaseFinished(IInAppPurchaseResult result) {
        result.FinishPurchase();
        GoogleMobileAdsDemoScript.OutputMessage = "Purchase Succeeded! Credit user here.";
    }

    public bool IsValidPurchase(string sku) {
        foreach (string validSku in validSkus) {
            if (sku == validSku) {
                return true;
            }
        }
        return false;
    }
}
