using System.Collections.Generic;

/// <summary>
/// Keeps the rows of one Tab_* text table, by id (GetData(), GetDataById) and in order (ListData).
/// </summary>
public class DataInstance<T> where T : IDataUnit, new()
{
	private static readonly DataInstance<T> s_Instance = new DataInstance<T>();

	private readonly Dictionary<int, T> m_Data = new Dictionary<int, T>();
	private readonly List<T> m_ListData = new List<T>();

	public static DataInstance<T> Instance
	{
		get { return s_Instance; }
	}

	public List<T> ListData
	{
		get { return m_ListData; }
	}

	public Dictionary<int, T> GetData()
	{
		return m_Data;
	}

	public T GetDataById(int id)
	{
		T row;
		m_Data.TryGetValue(id, out row);
		return row;
	}

	/// <summary>
	/// Reads a table text (first line the column names, then one row a line; blank and '#' lines skipped) into the
	/// rows by id; a row with an id already there replaces it. ListData then holds the rows by id, in order.
	/// </summary>
	public void Load(string text)
	{
		List<string> lines = TableReader.DataLines(text);
		for (int i = 0; i < lines.Count; i++)
		{
			T row = new T();
			row.Load(lines[i]);
			m_Data[row.GetId()] = row;
		}
		m_ListData.Clear();
		m_ListData.AddRange(m_Data.Values);
	}
}
