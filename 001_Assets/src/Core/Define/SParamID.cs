// SParamID: the reward kinds of CG_RewardType.Type.
// No value is fixed by the code: the members are only ordered (as their names suggest).
public enum SParamID
{
	eType_FindTwice = 0,
}
