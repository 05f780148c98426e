// Stand-in for the Soomla store (billing): it answers unpaid. BuyItem reports the purchase started
// and then an error that no payment was made; it never raises OnMarketPurchase. Restore restores nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
        VirtualGood[] GetGoods();
    }

    public class VirtualCurrency { }

    public class VirtualCurrencyPack { }

    public class VirtualCategory { }

    public class PurchaseType { }

    public class MarketItem
    {
        public enum Consumable { NONCONSUMABLE, CONSUMABLE, SUBSCRIPTION }

        public string ProductId;
        public Consumable consumable;
        public double Price;

        public MarketItem(string productId, Consumable consumable, double price)
        {
            ProductId = productId;
            this.consumable = consumable;
            Price = price;
        }
    }

    public class PurchaseWithMarket : PurchaseType
    {
        public MarketItem MarketItem;

        public PurchaseWithMarket(MarketItem marketItem) { MarketItem = marketItem; }
    }

    public class PurchasableVirtualItem
    {
        public string Name, Description, ItemId;
        public PurchaseType PurchaseType;

        public PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
            PurchaseType = purchaseType;
        }
    }

    public class VirtualGood : PurchasableVirtualItem
    {
        public VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
    }

    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
    }

    public class SingleUseVG : VirtualGood
    {
        public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
    }

    public static class StoreEvents
    {
        public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static Action<PurchasableVirtualItem> OnItemPurchaseStarted;
        public static Action<PurchasableVirtualItem, string> OnItemPurchased;
        public static Action<string> OnUnexpectedErrorInStore;
    }

    public static class SoomlaStore
    {
        internal static IStoreAssets assets;

        public static void Initialize(IStoreAssets storeAssets) { assets = storeAssets; }

        /// <summary>
        /// Soomla asks the platform store to restore earlier non-consumable purchases and reports
        /// when it is done; this stub queries nothing and raises no event.
        /// </summary>
        public static void RestoreTransactions() { }
    }

    public static class StoreInventory
    {
        public static void BuyItem(string itemId)
        {
            VirtualGood item = SoomlaStore.assets?.GetGoods().FirstOrDefault(g => g.ItemId == itemId);
            if (item == null)
            {
                StoreEvents.OnUnexpectedErrorInStore?.Invoke("unknown item " + itemId);
                return;
            }
            StoreEvents.OnMarketPurchaseStarted?.Invoke(item);
            // Soomla would open the platform billing flow here and raise OnMarketPurchase once the
            // player pays; this stub raises the store error straight away, so a purchase never
            // completes.
            StoreEvents.OnUnexpectedErrorInStore?.Invoke("no payment was made for " + itemId);
        }
    }
}
