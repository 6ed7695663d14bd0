/// <summary>
/// The table part of GameManager: the loader thread (ResourceManager.LoadFBTable) sets IsFinishReadTables once every
/// FB_* table is read; HotFixStart waits for it.
/// </summary>
public partial class GameManager
{
	private static volatile bool s_IsFinishReadTables;

	public static bool IsFinishReadTables
	{
		get { return s_IsFinishReadTables; }
		set { s_IsFinishReadTables = value; }
	}
}
