// EItemType: enum written from its use in BenYuanData (MissionShortCutItem.EItemType and TableCommon.EItemType are other enums).
// No value is fixed by the code: the member is only ordered.

namespace Shark
{
	public enum EItemType
	{
		ItemBenYuanCompound = 0,
	}
}
