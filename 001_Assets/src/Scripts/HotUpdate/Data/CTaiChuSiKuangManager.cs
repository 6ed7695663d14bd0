// CTaiChuSiKuangManager: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class CTaiChuSiKuangManager
	{
		public const int TaiChuSiKuangSceneId = 0;
		public const int TaiChuSiKuangSceneId2 = 1;
		public const int TaiChuSiKuangSceneId3 = 2;
	}
}
