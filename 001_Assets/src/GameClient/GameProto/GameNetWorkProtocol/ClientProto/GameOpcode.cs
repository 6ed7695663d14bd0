// GameOpcode: enum, written from its uses in 4 files of the tree.
// Values: no message class of these names carries a numeric [Message(N)] id in the tree, so none is fixed by the code;
// the members are numbered in name order from 2187, above every numeric [Message] id of the tree (up to 2186), so that no two messages share an id.

namespace Shark
{
	public enum GameOpcode : ushort
	{
		CG_CSShopExchange_Ask = 2187,
		CG_EnterBrawlCS = 2188,
		CG_ExpEncourage_Ask = 2189,
		CG_ExpPotion_Ask = 2190,
		CG_ExpShouHu_Ask = 2191,
		CG_GetBrawlReward = 2192,
		CG_GuaJiOperation_Ask = 2193,
		CG_GuaJiSet_Ask = 2194,
		CG_LevelUpGodEnginery_Ask = 2195,
		CG_RequestArtifactCopyScene = 2196,
		GC_ActiveChangeJob = 2197,
		GC_BrawlCSUI = 2198,
		GC_CSShopExchange_Ret = 2199,
		GC_EnterBrawlCS_Ret = 2200,
		GC_ExpCSUI = 2201,
		GC_ExpEncourage_Ret = 2202,
		GC_ExpPotion_Ret = 2203,
		GC_ExpShouHu_Ret = 2204,
		GC_GetBrawlReward_Ret = 2205,
		GC_GuaJiSet_Ret = 2206,
		GC_LevelUpGodEnginery_Ret = 2207,
		GC_StartArtifactCopyScene = 2208,
		GC_SyncBrawlCSData = 2209,
		GC_SyncExpCSData = 2210,
		GC_ArtifactCopySceneEnd = 2211,
	}
}
