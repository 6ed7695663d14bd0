// tRewardType: the reward kinds of the seven-day gift claim message (sent as a byte).
// No value is fixed by the code: the members are only ordered (as their names suggest).
public enum tRewardType
{
	SevenDayRewardType = 0,
}
