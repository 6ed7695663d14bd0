// GameOpcode: enum, written from its uses in 4 files of the tree.
// Values: no message class of these names carries a numeric [Message(N)] id in the tree, so none is fixed by the code;
// the members are numbered in name order from 2196, above every numeric [Message] id of the tree (up to 2195), so that no two messages share an id.

namespace Shark
{
	public enum GameOpcode : ushort
	{
		CG_CSShopExchange_Ask = 2196,
		CG_EnterBrawlCS = 2197,
		CG_ExpEncourage_Ask = 2198,
		CG_ExpPotion_Ask = 2199,
		CG_ExpShouHu_Ask = 2200,
		CG_GetBrawlReward = 2201,
		CG_GuaJiOperation_Ask = 2202,
		CG_GuaJiSet_Ask = 2203,
		CG_LevelUpGodEnginery_Ask = 2204,
		CG_RequestArtifactCopyScene = 2205,
		GC_ActiveChangeJob = 2206,
		GC_BrawlCSUI = 2207,
		GC_CSShopExchange_Ret = 2208,
		GC_EnterBrawlCS_Ret = 2209,
		GC_ExpCSUI = 2210,
		GC_ExpEncourage_Ret = 2211,
		GC_ExpPotion_Ret = 2212,
		GC_ExpShouHu_Ret = 2213,
		GC_GetBrawlReward_Ret = 2214,
		GC_GuaJiSet_Ret = 2215,
		GC_LevelUpGodEnginery_Ret = 2216,
		GC_StartArtifactCopyScene = 2217,
		GC_SyncBrawlCSData = 2218,
		GC_SyncExpCSData = 2219,
		GC_ArtifactCopySceneEnd = 2220,
	}
}
