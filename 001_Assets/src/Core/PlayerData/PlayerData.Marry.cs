/*
 * Holds marriage state: the partner's look and sect, the wedding with its two newlyweds, guests
 * and applicants, and what was noted at proposal time. All members are public fields with
 * defaults, where -1 marks no wedding or no tier. The lists start empty rather than null.
 */
using System.Collections.Generic;
using Shark;

/// <summary>
/// 结婚：伴侣的外观和门派、婚礼（婚礼 ID、新人、宾客和申请的人）、求婚时记下的内容。
/// </summary>
public partial class PlayerData
{
	// 伴侣：门派、结婚时间（服务器时间，毫秒）、捏脸、发型和发色
	public int PartnerMenPai = 0;
	public long PartnerDate = 0;
	public SMDKneadFaceFinalData PartnerKneadfaceData = null;
	public int PartnerHairId = -1;
	public AvatarColorInfo PartnerHairInfo = null;

	// 自己预约的婚礼，-1 没有
	public int MyHunLiId = -1;
	// 当前婚礼的两位新人
	public SMDMarryPlayerInfo XinRen_1 = new SMDMarryPlayerInfo();
	public SMDMarryPlayerInfo XinRen_2 = new SMDMarryPlayerInfo();
	// 自己婚礼的宾客和申请参加的人
	public List<SMDMarryPlayerInfo> MarryBinKeList = new List<SMDMarryPlayerInfo>();
	public List<SMDMarryPlayerInfo> MarryApplyList = new List<SMDMarryPlayerInfo>();

	// 求婚时记下的：婚礼档次（-1 没有）、对方名字、时间（服务器时间，毫秒）
	public int MemMarryType = -1;
	public string MemMarryName = string.Empty;
	public long MemMarryTime = 0;
	// 预约界面临时选的婚礼档次
	public int TemporaryMarryType = 0;

	// 邀请伴侣进婚礼副本、开礼盒：下次能再发的时间（Time.time）
	public int MarryAskFubenTime = 0;
	public int MarryAskGiftBoxTime = 0;
}
