// MessageTipID: enum, written from its uses in 1 file of the tree.
// Values: FastStudyCanNotAffort is the exp ball's tip 2005 (FB_StrDictionary, beside the panel's 2000-2004).

namespace Shark
{
	public enum MessageTipID
	{
		FastStudyCanNotAffort = 2005,
	}
}
