using Soomla.Store;

public class RegretStoreAsset : IStoreAssets
{
	/// <summary>
	/// The item id of BANANA_NONCONS, the same as its market product id; buy and balance lookups
	/// use this constant.
	/// </summary>
	public const string BANANA_ITEM_ID = "banana";

	/** Virtual Goods **/

	//make a Nonconsumable Item
	public static LifetimeVG BANANA_NONCONS = new LifetimeVG(
		"バナナ",  							// name
			"食べられないバナナ", 				// description
			BANANA_ITEM_ID,
			new PurchaseWithMarket(new MarketItem("banana", MarketItem.Consumable.NONCONSUMABLE, 0.99)));


	public int GetVersion ()
	{
		return 0;
	}

	/** Virtual Currencies **/

	public VirtualCurrency[] GetCurrencies ()
	{
		return new VirtualCurrency[] {};
	}

	/** Virtual Goods**/

	public VirtualGood[] GetGoods ()
	{
		// The only good registered with the store; currencies, packs and categories are empty.
		return new VirtualGood[] {BANANA_NONCONS};
	}

	/** Virtual Currency Packs **/

	public VirtualCurrencyPack[] GetCurrencyPacks ()
	{
		return new VirtualCurrencyPack[] {};
	}

	/** Virtual Categories **/
	public VirtualCategory[] GetCategories ()
	{
		return new VirtualCategory[] {};
	}
}
