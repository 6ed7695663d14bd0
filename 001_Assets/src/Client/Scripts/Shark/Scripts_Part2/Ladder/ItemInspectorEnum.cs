// ItemInspectorEnum: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

public enum ItemInspectorEnum
{
	Ic_rank = 0,
	Obj_ItemPanel = 1,
	Obj_USpirit = 2,
	Text_specialnum = 3,
	Text_title1 = 4,
	Text_title2 = 5,
}
