/*
 * Holds one notice row parsed from a tab-separated line, with fields filled in column order and ID
 * used as the row key.
 */
using System;

public class Tab_gonggao : IDataUnit
{
	public int ID;
	public string Name;
	public string RightTitle;
	public string Content;
	public string SignatureName;
	public string SignatureDate;
	public bool SignatureVisible;
	public void Load(string dataRow)
	{
		string[] array = dataRow.Split(new char[]
		{
			'\t'
		});
		this.ID = int.Parse(array[0]);
		this.Name = array[1];
		this.RightTitle = array[2];
		this.Content = array[3];
		this.SignatureName = array[4];
		this.SignatureDate = array[5];
		// The check ignores case, so "true" or "True" give true; any other text, including an
		// empty column, gives false.
		this.SignatureVisible = (array[6].ToUpper().Equals("TRUE") ? 1 : 0)!=0;
	}
	public int GetId()
	{
		return this.ID;
	}
}
