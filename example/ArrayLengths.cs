using UnityEngine;

namespace Example
{
	// How many placeholders each inspector array gets when a scene leaves it empty: the length the code indexes.
	static class ArrayLengths
	{
		public static void Register()
		{
			Set("AchieveItem.spriteStars", 3);
		}

		static void Set(string field, int length)
		{
			PlayerLoop.arrayLengths[field] = length;
		}
	}
}
