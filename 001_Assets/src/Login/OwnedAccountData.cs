/// <summary>
/// 账号在某个区服上已有的角色
/// </summary>
public class OwnedAccountData
{
	/// <summary>
	/// Holds the server row's WorldId, as AccountInfo fills it.
	/// </summary>
	public int nServerId;
	public long lCharId;
	public string charName;
	public int nLevel;
	public int nMenPai;
	public int sex;
}
