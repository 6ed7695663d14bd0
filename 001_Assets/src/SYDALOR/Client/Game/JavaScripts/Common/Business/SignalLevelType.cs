// SignalLevelType: enum, written from its uses in 1 file of the tree.
// PhoneInfoLogic.UpdatePing takes the signal sprite signalLst[(int)level - 1] ("wifi_1".."wifi_4"): the levels are
// 1..4, from the best (ping up to 50 ms) to the worst.

public enum SignalLevelType
{
	Full = 1,
	Good = 2,
	Mid = 3,
	Low = 4,
}
