// QualityPanel: partial class holding TabIndex, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public partial class QualityPanel
	{
		public enum TabIndex
		{
			JUHUN = 0,
			LingBao = 1,
		}
	}
}
