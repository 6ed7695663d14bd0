/// <summary>
/// The main player's base attributes (name, level, server, cross-server state ...), which Obj_MainPlayer.BaseAttr shares.
/// </summary>
public partial class PlayerData
{
	public BaseAttr m_MainPlayerBaseAttr = new BaseAttr();

	public BaseAttr MainPlayerBaseAttr
	{
		get { return m_MainPlayerBaseAttr; }
	}
}
