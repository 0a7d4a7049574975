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

			Set("UIGame.textureTitles", 3);
		}

		static void Set(string field, int length)
		{
			PlayerLoop.arrayLengths[field] = length;
		}
	}
}
