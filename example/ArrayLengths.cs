using UnityEngine;

namespace Example
{
	// How many placeholders each inspector array gets when a scene leaves it empty: the length the code indexes.
	static class ArrayLengths
	{
		public static void Register()
		{
			Set("UIMain.card_Open2", 10);
			Set("UIMain.textureOpenPackageCoin_Advance", 10);
			Set("UIMain.labelOpenPackageCoin", 10);

			Set("UIShop.textureCoins", 6);
			Set("UIShop.textureGems", 6);
			Set("UIShop.texturePhysicals", 3);
			Set("UIShop.btnsInShop", 4);
			Set("UIShop.labelsInShop", 4);
		}

		static void Set(string field, int length)
		{
			PlayerLoop.arrayLengths[field] = length;
		}
	}
}
