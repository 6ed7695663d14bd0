// EStringIndex: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EStringIndex
	{
		HMainForm_STR43 = 9319, // an FB_StrDictionary id (the VIP investment day's "第{0}天"), clear of ETipStrID's 9310..
	}
}
