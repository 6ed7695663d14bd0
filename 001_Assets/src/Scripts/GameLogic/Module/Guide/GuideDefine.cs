// GuideDefine: static class of constants and nested types, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class GuideDefine
	{
		public enum GUIDE_OPENDEP
		{
			GUIDEOPENDEP_FUNCTION_SHOW = 0,
			GUIDEOPENDEP_SHOW_MAINMENUUI = 1,
			GUIDEOPENDEP_SHOW_NEXTGUIDE = 2,
		}
	}
}
