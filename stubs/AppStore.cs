// Stand-in for the app store's billing service (not rebuilt): every purchase answers unpaid.
// Only a test's own call may set answersPaid.
using UnityEngine;

public static class AppStore
{
    public static bool answersPaid;

    /// <summary>Asks the store to buy a product; true when it was paid.</summary>
    public static bool Purchase(string productId)
    {
        Debug.Log("AppStore: purchase of " + productId + (answersPaid ? " paid" : " not paid"));
        return answersPaid;
    }
}
