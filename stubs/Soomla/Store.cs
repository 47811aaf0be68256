// Stand-in for the Soomla.Store in-app billing plug-in (a billing service, not rebuilt). It
// answers unpaid: only a test's own call sets answerPaid. The engine's quit clears it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store {
	public interface IStoreAssets {
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public class PurchasableVirtualItem {
		public string ItemId;
	}

	public class VirtualGood : PurchasableVirtualItem {
	}

	public class LifetimeVG : VirtualGood {
		/// <summary>
		/// Only the id is kept; name, description and purchase type are dropped, where Soomla's
		/// LifetimeVG keeps them.
		/// </summary>
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType){
			ItemId = itemId;
		}
	}

	public class VirtualCurrency {
	}

	public class VirtualCurrencyPack {
	}

	public class VirtualCategory {
	}

	public class PurchaseWithMarket {
		public PurchaseWithMarket(MarketItem marketItem){
		}
	}

	public class MarketItem {
		public enum Consumable { NONCONSUMABLE }
		public MarketItem(string productId, Consumable consumable, double price){
		}
	}

	public static class StoreEvents {
		public static Action OnSoomlaStoreInitialized;
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<bool> OnRestoreTransactionsFinished;
	}

	public static class SoomlaStore {
		internal static Dictionary<string, PurchasableVirtualItem> goods = new Dictionary<string, PurchasableVirtualItem>();
		internal static Dictionary<string, int> balances = new Dictionary<string, int>();
		public static bool answerPaid;

		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Register(){
			Engine.onQuit += () => {
				StoreEvents.OnSoomlaStoreInitialized = null;
				StoreEvents.OnMarketPurchase = null;
				StoreEvents.OnRestoreTransactionsFinished = null;
				goods.Clear();
				balances.Clear();
				answerPaid = false;
			};
		}

		public static void Initialize(IStoreAssets assets){
			foreach(VirtualGood good in assets.GetGoods()) goods[good.ItemId] = good;
			if(StoreEvents.OnSoomlaStoreInitialized != null) StoreEvents.OnSoomlaStoreInitialized();
		}

		/// <summary>The restore reports the balances that the stand-in's account holds.</summary>
		public static void StartIabServiceInBg(){
			if(StoreEvents.OnRestoreTransactionsFinished != null) StoreEvents.OnRestoreTransactionsFinished(true);
		}

		public static void StopIabServiceInBg(){
		}
	}

	public static class StoreInventory {
		public static void BuyItem(string itemId){
			if(!SoomlaStore.goods.ContainsKey(itemId)) throw new Exception("no virtual item with id " + itemId);
			// Unless answerPaid is set, the call returns with no purchase and no event, where
			// Soomla starts a market purchase.
			if(!SoomlaStore.answerPaid) return;
			SoomlaStore.balances[itemId] = GetItemBalance(itemId) + 1;
			if(StoreEvents.OnMarketPurchase != null) StoreEvents.OnMarketPurchase(SoomlaStore.goods[itemId], "token", new Dictionary<string, string>());
		}

		public static int GetItemBalance(string itemId){
			int balance;
			return SoomlaStore.balances.TryGetValue(itemId, out balance) ? balance : 0;
		}
	}
}
