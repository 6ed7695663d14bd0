// CNumComTipsUI: partial class holding GameObjEnum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

public partial class CNumComTipsUI
{
	public enum GameObjEnum
	{
		ComBgEffect = 0,
		ComTitleEffect = 1,
	}
}
