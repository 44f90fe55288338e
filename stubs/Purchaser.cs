// Stand-in for the store and its billing (not rebuilt here): every purchase is asked for and
// answered unpaid, so nothing is unlocked. Only a test's own call to PayForTest makes it pay; the
// product's success handler then runs.
using UnityEngine;

public class Purchaser : MonoBehaviour
{
    public static Purchaser _instance;
    public static Purchaser Instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType(typeof(Purchaser)) as Purchaser;
            return _instance;
        }
    }

    private bool pays;

    public void PayForTest()
    {
        pays = true;
    }

    public void BuyProductID(int index)
    {
        string id = AdsManager.Instance.productIds[index].id;
        Debug.Log("Store asked for " + id);
        if (!pays)
        {
            Debug.Log("Store: " + id + " not paid, nothing unlocked");
            return;
        }
        // The packs have no success handler in the game.
        Debug.Log("Store: " + id + " paid");
        switch (index)
        {
            case 0:
                if (InAppsButtonHandler.Instance)
                    InAppsButtonHandler.Instance.UnlockLevelPurchaseSuccess();
                else
                    CanvasLevelSelection.Instance.UnlockLevelPurchaseSuccess();
                break;
            case 1:
                InAppsButtonHandler.Instance.UnlockSharksPurchaseSuccess();
                break;
            case 2:
                InAppsButtonHandler.Instance.UnlockAllPurchaseSuccess();
                break;
        }
    }
}
