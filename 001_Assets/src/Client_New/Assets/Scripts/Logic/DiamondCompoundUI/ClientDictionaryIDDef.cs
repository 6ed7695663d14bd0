// ClientDictionaryIDDef: enum, written from its uses in 1 file of the tree.
// String ids (MessageTipManager.ShowTips / StrDictionary.GetClientDictionaryString): their texts stand in FB_StrDictionary.

namespace Shark
{
	public enum ClientDictionaryIDDef
	{
		Err_Compound_NoMoreLessItem = 9870021,
		Err_Compound_NoniSrcItem = 9870022,
		Err_Compound_NoSpace = 9870023,
		Err_Compound_NoTargetItem = 9870024,
		Tip_AskCuiLianOneCompound = 9870025,
		Tip_NoMoreBindAskContKeepBind = 9870026,
	}
}
