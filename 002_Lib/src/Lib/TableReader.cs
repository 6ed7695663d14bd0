using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Shark;

/// <summary>
/// Reads the project's text tables (002_Lib/Resources/Tables/FB_*.txt, 002_Lib/Resources/Client/*.txt):
/// tab-separated, the first line the column names, then one row a line; blank lines and lines that start with '#'
/// are skipped. An FB_* table's first column is the row's id (what GetDataById looks up); each other column fills the
/// row's field of that name, converted to the field's type. A list column (List&lt;int&gt;, List&lt;string&gt; ...)
/// holds its values separated by '|'; a bool cell is 1/0 or true/false; an empty cell leaves the field at its default.
/// </summary>
public static class TableReader
{
	public const char ColumnSeparator = '\t';
	public const char ListSeparator = '|';

	private const string ResourcesDir = "002_Lib/Resources";

	private static string s_ResourcesFolder;

	/// <summary>
	/// The project's resources folder (002_Lib/Resources), found by walking up from the program's folder, then from
	/// the working directory.
	/// </summary>
	public static string ResourcesFolder
	{
		get
		{
			if (s_ResourcesFolder == null)
			{
				s_ResourcesFolder = FindResourcesFolder();
			}
			return s_ResourcesFolder;
		}
	}

	private static string FindResourcesFolder()
	{
		foreach (string start in new string[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
		{
			for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
			{
				string candidate = Path.Combine(dir.FullName, ResourcesDir);
				if (Directory.Exists(candidate))
				{
					return candidate;
				}
			}
		}
		throw new DirectoryNotFoundException(ResourcesDir + " not found above " + AppContext.BaseDirectory);
	}

	/// <summary>
	/// The text of a table file under the resources folder, or null when there is no such file.
	/// </summary>
	public static string ReadText(string relativePath)
	{
		string path = Path.Combine(ResourcesFolder, relativePath);
		if (!File.Exists(path))
		{
			return null;
		}
		return File.ReadAllText(path);
	}

	/// <summary>
	/// The data lines of a table text: the column-name line and blank or '#' lines left out, '\r' trimmed.
	/// </summary>
	public static List<string> DataLines(string text)
	{
		List<string> lines = new List<string>();
		string[] all = text.Split('\n');
		for (int i = 1; i < all.Length; i++)
		{
			string line = all[i].TrimEnd('\r');
			if (line.Trim().Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			lines.Add(line);
		}
		return lines;
	}

	/// <summary>
	/// Fills an FB_* table from its text, each column into the row field of the same name.
	/// </summary>
	public static void Fill(FBTable table, string text, string name)
	{
		Type rowType = table.RowType;
		string[] columns = text.Split('\n')[0].TrimEnd('\r').Split(ColumnSeparator);
		MemberInfo[] members = new MemberInfo[columns.Length];
		for (int c = 0; c < columns.Length; c++)
		{
			string column = columns[c].Trim();
			members[c] = (MemberInfo)rowType.GetField(column) ?? rowType.GetProperty(column);
		}
		List<string> lines = DataLines(text);
		for (int i = 0; i < lines.Count; i++)
		{
			string[] cells = lines[i].Split(ColumnSeparator);
			try
			{
				object row = Activator.CreateInstance(rowType);
				for (int c = 0; c < columns.Length && c < cells.Length; c++)
				{
					FieldInfo field = members[c] as FieldInfo;
					PropertyInfo property = members[c] as PropertyInfo;
					if (field != null)
					{
						field.SetValue(row, ConvertCell(cells[c], field.FieldType));
					}
					else if (property != null && property.CanWrite)
					{
						property.SetValue(row, ConvertCell(cells[c], property.PropertyType));
					}
				}
				table.AddRow(int.Parse(cells[0], CultureInfo.InvariantCulture), row);
			}
			catch (Exception e)
			{
				throw new FormatException(string.Format("{0}: bad row {1}: {2}", name, lines[i], e.Message), e);
			}
		}
	}

	/// <summary>
	/// A cell's text as a value of the given type.
	/// </summary>
	public static object ConvertCell(string cell, Type type)
	{
		cell = cell.Trim();
		if (type == typeof(string))
		{
			return cell;
		}
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
		{
			Type itemType = type.GetGenericArguments()[0];
			System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(type);
			if (cell.Length > 0)
			{
				foreach (string item in cell.Split(ListSeparator))
				{
					list.Add(ConvertCell(item, itemType));
				}
			}
			return list;
		}
		if (cell.Length == 0)
		{
			return Activator.CreateInstance(type);
		}
		if (type == typeof(bool))
		{
			return cell == "1" || cell.Equals("true", StringComparison.OrdinalIgnoreCase);
		}
		if (type.IsEnum)
		{
			return Enum.Parse(type, cell);
		}
		return Convert.ChangeType(cell, type, CultureInfo.InvariantCulture);
	}
}
