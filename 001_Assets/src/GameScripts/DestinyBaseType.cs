// DestinyBaseType: enum, written from its uses in 1 file of the tree.
// The natal chart is FB_DestinyBase Class 1 (DestinyUI_NatalChartItem, DestinyManager.GetDestinyBaseList(1)).

namespace Shark
{
	public enum DestinyBaseType
	{
		DBT_NatalChat = 1,
	}
}
