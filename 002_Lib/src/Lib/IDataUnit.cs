/// <summary>
/// A row of a Tab_* text table: reads itself from one tab-separated line and tells its id.
/// </summary>
public interface IDataUnit
{
	void Load(string dataRow);

	int GetId();
}
