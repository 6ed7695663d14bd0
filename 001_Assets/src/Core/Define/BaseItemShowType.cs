// BaseItemShowType: the item show types a compound panel names (cast to int for Utils.GetBitNumOfItemShowTypeList).
// No value is fixed by the code: the members are only ordered (as their names suggest).
public enum BaseItemShowType
{
	baoShi_New = 0,
}
