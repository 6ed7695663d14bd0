// GameText: enum, written from its uses in 1 file of the tree.
// String ids (MessageTipManager.ShowTips / StrDictionary.GetClientDictionaryString): their texts stand in FB_StrDictionary.

namespace Shark
{
	public enum GameText
	{
		Photo_Tips_1 = 9870011,
		Photo_Tips_2 = 9870012,
		Photo_Tips_3 = 9870013,
		Photo_Tips_4 = 9870014,
		Photo_Tips_5 = 9870015,
	}
}
