// tRewardType: the reward kinds of the seven-day gift claim message (sent as a byte).
// Values fixed by the code: SevenDayRewardType 5 (the welfare hall's seven-day gift item, CommonGiftItem.SevenDayBtnOnClcik,
// sends the same day's claim as CG_RewardType 5: "7日签到5").
public enum tRewardType
{
	SevenDayRewardType = 5,
}
