// StringIdOfDictionary: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum StringIdOfDictionary
	{
		DI_Get_Card_Chang = 0,
		DI_JiangBeiGetWithoutProgress = 1,
		DI_NameHuiShouGetjiangBei = 2,
		DI_NameJiBanOpenCanBattle = 3,
		DI_NameYiCunZai = 4,
	}
}
