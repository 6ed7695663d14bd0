// ClientDictionaryIDDef: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ClientDictionaryIDDef
	{
		Err_Compound_NoMoreLessItem = 0,
		Err_Compound_NoniSrcItem = 1,
		Err_Compound_NoSpace = 2,
		Err_Compound_NoTargetItem = 3,
		Tip_AskCuiLianOneCompound = 4,
		Tip_NoMoreBindAskContKeepBind = 5,
	}
}
