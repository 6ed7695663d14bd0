// ERound_Id: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ERound_Id
	{
		EpilogueLoop = 0,
		R11_DUILYMISSION = 1,
		R19_DAILYMISSION = 2,
	}
}
