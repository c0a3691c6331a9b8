// Stand-in for the in-app purchasing types (UnityEngine.Purchasing) that the game names only as
// parameter types of two PurchaseManager handlers nothing calls: the two failure-reason enums and
// Product. No values or members are used, so none are given.
namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason
    {
    }

    public enum PurchaseFailureReason
    {
    }

    public class Product
    {
    }
}
