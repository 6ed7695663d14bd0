// ZhuanJingOpType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the server answers with the type it was asked (CG_ZhuanJingOpt_Ask: 0 level-up, 1 reset).

namespace Games.GlobeDefine
{
	public enum ZhuanJingOpType
	{
		ZhuanJingOpType_Update = 0,
		ZhuanJingOpType_Clear = 1,
	}
}
