// EMessageTips: static class of constants, written from its uses in 1 file of the tree.
// String ids (MessageTipManager.ShowTips / StrDictionary.GetClientDictionaryString): their texts stand in FB_StrDictionary.

namespace Shark
{
	public static class EMessageTips
	{
		public const int NameChangeError = 9870001;
		public const int NameChangeNoItem = 9870002;
		public const int NameChangeTheSame = 9870003;
		public const int NameChangeTheType = 9870004;
	}
}
