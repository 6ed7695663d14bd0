// EAcWGQiBaoAwType: enum, written from its uses in 1 file of the tree.
// CanGet is the Status AcWGQiBaoDataList sets on a mission that becomes claimable: 1, the Status its red point reads.

namespace Shark
{
	public enum EAcWGQiBaoAwType
	{
		CanGet = 1,
	}
}
