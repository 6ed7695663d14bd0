// EMdlEffectPosIndex: enum, written from its uses in 1 file of the tree.
// MondayLuckDrawPanel.SelectItem turns the wheel to a single draw's seat (0..7, 45 degrees each) below AllTagen and
// takes a ten-draw's seat as AllTagen + seat: AllTagen is the wheel's eight seats.

namespace Shark
{
	public enum EMdlEffectPosIndex
	{
		AllTagen = 8,
	}
}
