// UIAtlasFiles: static class of atlas names (UIManager.SetSprite takes the atlas by name), written from its use in 1 file of the tree.
// Each value is the atlas name that the member names; no other value is fixed by the code.

public static class UIAtlasFiles
{
	public const string ShenWangZhanLing = "ShenWangZhanLing";
}
