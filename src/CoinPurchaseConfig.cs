/*
 * Gives the coin price of the next mooncake from a list indexed by past purchase count; past the
 * end, the last price repeats. With [10, 20, 30], a count of 4 pays 30.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoinPurchaseConfig : ScriptableSingleton<CoinPurchaseConfig> {

	[SerializeField]
	private List<int> All;

	public int GetMooncakePurchaseCoin()
	{
		int count = PlayerDataStorage.GetPurchaseMooncakeCount ();
		if (All.Count > count) {
            return All[count];
		}

		return All [All.Count - 1];
	}

    public void DoPurchaseMooncake ()
    {
        PlayerDataStorage.AddPurchaseMooncakeCount ();
    }
}
