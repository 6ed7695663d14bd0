// CommonAudioEffect: static class of constants, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public static class CommonAudioEffect
	{
		public const int INTERFACE_COMMON_COMMONBUTTON = 0;
	}
}
