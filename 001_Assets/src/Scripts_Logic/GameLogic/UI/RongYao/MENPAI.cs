// MENPAI: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

public enum MENPAI
{
	MENPAI_JIUYOU = 0,
	MENPAI_XIAOYAO = 1,
	MENPAI_YINLONG = 2,
	MENPAI_ZHENWU = 3,
}
