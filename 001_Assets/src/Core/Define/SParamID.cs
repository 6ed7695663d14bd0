// SParamID: the reward kinds of CG_RewardType.Type.
// Values fixed by the code: eType_FindTwice 11 (FindReward.OnClickFind sends the same find, once, as CG_RewardType 11 with
// the stage, the find row and the count, the three parameters FindTwicePanel sends).
public enum SParamID
{
	eType_FindTwice = 11,
}
