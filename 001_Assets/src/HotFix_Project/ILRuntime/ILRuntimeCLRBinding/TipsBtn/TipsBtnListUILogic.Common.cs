/// <summary>
/// The sizes the tips button list lays its background out by: the list's file names them as Common.X, and a global
/// namespace Common exists, so they stand as a class nested in the list, which the name finds first.
/// </summary>
public partial class TipsBtnListUILogic
{
	private static class Common
	{
		// height of one button row of the list, in NGUI pixels
		public const int BTN_HEIGHT = 60;
	}
}
