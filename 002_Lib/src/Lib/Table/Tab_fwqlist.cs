/// <summary>
/// A game server of the server list (Client/fwqlist.txt, or the list text that HotFixStart is given).
/// Columns: Id, ServerName, Ip, Port, ServerState, WorldId, ServerStartTime, Weight, IsTuiJian.
/// </summary>
public class Tab_fwqlist : IDataUnit
{
	public int Id;
	public string ServerName;
	public string Ip;
	public int Port;
	public int ServerState;
	public int WorldId;
	public long ServerStartTime;
	public int Weight;
	public int IsTuiJian;

	public void Load(string dataRow)
	{
		string[] array = dataRow.Split(new char[]
		{
			'\t'
		});
		this.Id = int.Parse(array[0]);
		this.ServerName = array[1];
		this.Ip = array[2];
		this.Port = int.Parse(array[3]);
		this.ServerState = int.Parse(array[4]);
		this.WorldId = int.Parse(array[5]);
		this.ServerStartTime = long.Parse(array[6]);
		this.Weight = int.Parse(array[7]);
		this.IsTuiJian = int.Parse(array[8]);
	}

	public int GetId()
	{
		return this.Id;
	}
}
