// EUIGameObjType_XianShi2: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EUIGameObjType_XianShi2
	{
		EffectRoot_Widget_chongjifanli = 0,
		LabTime_chongjifanli = 1,
		Tip_chongjifanli = 2,
		TipRedPoint = 3,
		Widget_chongjifanli = 4,
	}
}
