// EFB_ClientConfig: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFB_ClientConfig
	{
		CLIENT_CONFIG_ID_NIUDAN_COST = 0,
		CLIENT_CONFIG_NIUDAN_BIGAWARD_COUNT = 1,
	}
}
