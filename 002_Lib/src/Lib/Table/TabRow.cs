/// <summary>
/// A row of a Tab_* text table whose columns the client reads no further than its id (the first column).
/// </summary>
public class TabRow : IDataUnit
{
	public int Id;

	public void Load(string dataRow)
	{
		string[] array = dataRow.Split(new char[]
		{
			'\t'
		});
		this.Id = int.Parse(array[0]);
	}

	public int GetId()
	{
		return this.Id;
	}
}
