using System;
using System.Reflection;
using Shark;

/// <summary>
/// The table part of ResourceManager: reads every FB_* table from 002_Lib/Resources/Tables/&lt;row class&gt;.txt
/// (format: TableReader) into its provider; a table without a file stays empty.
/// </summary>
public partial class ResourceManager
{
	/// <summary>
	/// Runs on its own thread (HotFixStart.StartGame); sets GameManager.IsFinishReadTables when every table is read.
	/// </summary>
	public static void LoadFBTable()
	{
		foreach (Type type in typeof(FBTable).Assembly.GetTypes())
		{
			if (type.IsAbstract || !typeof(FBTable).IsAssignableFrom(type))
			{
				continue;
			}
			PropertyInfo instance = type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
			FBTable table = (FBTable)instance.GetValue(null);
			table.Clear();
			string name = "Tables/" + table.RowType.Name + ".txt";
			string tableText = TableReader.ReadText(name);
			if (tableText != null)
			{
				TableReader.Fill(table, tableText, name);
			}
		}
		GameManager.IsFinishReadTables = true;
	}
}
