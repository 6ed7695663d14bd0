// AttrRuleType: enum, written from its uses in 1 file of the tree.
// The star chart page (DestinyUI_Galaxy) divides levels by AttrLevelLimit (the natal chart page's 25 levels a stage) and walks
// AttrStarMax passive skills and CultureLimit cultures (the natal chart page's five of each).

namespace Shark
{
	public enum AttrRuleType
	{
		AttrLevelLimit = 25,
		CultureLimit = 5,
		AttrStarMax = 5,
	}
}
