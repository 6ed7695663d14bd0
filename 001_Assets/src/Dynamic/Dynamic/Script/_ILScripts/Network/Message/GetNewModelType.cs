// GetNewModelType: enum, written from its uses in 8 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum GetNewModelType
	{
		NewModel_MaiDianStarSoul = 0,
		NewModel_Mount = 1,
		NewModel_StarSoul = 2,
		NewModel_WarPet = 3,
		NewModel_Wing = 4,
	}
}
