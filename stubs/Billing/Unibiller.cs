// Stand-in for the Unibill in-app billing plugin, written from this project's callers. It answers unpaid:
// a purchase it is asked for never completes by itself; only a test's own call (CompletePurchase) does.
// Its item list comes from the inventory data file the game ships (Resources/unibillInventory.json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR }

public class PurchasableItem
{
    public string Id;
    public PurchasableItem(string id) { Id = id; }
    public override string ToString() { return Id; }
}

public static class Unibiller
{
    public static Action<UnibillState> onBillerReady;
    public static Action<PurchasableItem> onPurchaseComplete;

    /// <summary>What the store was asked for, in order ("purchase id", "restore").</summary>
    public static readonly List<string> Requests = new List<string>();

    internal static void Reset() { onBillerReady = null; onPurchaseComplete = null; Requests.Clear(); }

    public static PurchasableItem[] AllPurchasableItems
    {
        get
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", "unibillInventory.json");
            using (var doc = JsonDocument.Parse(File.ReadAllText(file)))
                return doc.RootElement.GetProperty("purchasableItems").EnumerateArray()
                    .Select(e => new PurchasableItem(e.GetProperty("id").GetString())).ToArray();
        }
    }

    public static void initiatePurchase(PurchasableItem item) { Requests.Add("purchase " + item.Id); }
    public static void restoreTransactions() { Requests.Add("restore"); }

    /// <summary>For tests only: the store reports the purchase as paid.</summary>
    public static void CompletePurchase(PurchasableItem item) { onPurchaseComplete?.Invoke(item); }
}
