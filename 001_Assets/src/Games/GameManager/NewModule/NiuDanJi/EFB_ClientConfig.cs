// EFB_ClientConfig: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are FB_ClientConfig ids (the gashapon's price and its number of big prizes,
// NiuDanJiPanel), clear of the table's other rows.

namespace Shark
{
	public enum EFB_ClientConfig
	{
		CLIENT_CONFIG_ID_NIUDAN_COST = 4300,
		CLIENT_CONFIG_NIUDAN_BIGAWARD_COUNT = 4301,
	}
}
