// Quality: enum, written from its uses in 26 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum Quality
	{
		QR_Perfect = 0,
		QR_Ultimate = 1,
	}
}
