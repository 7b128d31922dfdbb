// Stand-in for the store billing SDK's purchase call. Billing answers unpaid: every purchase is
// recorded and ends in onUnpaid on the next frame, as a payment the player did not make; onPaid is
// never called here.
using System;
using UnityEngine.Standin;

public static class IapBilling
{
    public static void Purchase(string productId, Action<IapResponse> onPaid, Action<string> onUnpaid)
    {
        Record.Add("Purchase", productId);
        PlayerLoop.Post(() => onUnpaid(productId));
    }
}
