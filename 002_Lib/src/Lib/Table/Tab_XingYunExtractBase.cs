/// <summary>
/// A row of the XingYunExtractBase table (Public/XingYunExtractBase.txt): the cost of the n-th lucky draw (zhan bu)
/// of the day, n the row id. Columns: Id, ExtraCostTimes (-1: the draw costs the bound yuan bao of
/// XingYunData.ExtraCostBindYuanBao), CostMoneyCount.
/// </summary>
public class Tab_XingYunExtractBase : TabRow, IDataUnit
{
	public int ExtraCostTimes;
	public int CostMoneyCount;

	public new void Load(string dataRow)
	{
		base.Load(dataRow);
		string[] array = dataRow.Split(new char[]
		{
			'\t'
		});
		this.ExtraCostTimes = array.Length > 1 && array[1].Length > 0 ? int.Parse(array[1]) : -1;
		this.CostMoneyCount = array.Length > 2 && array[2].Length > 0 ? int.Parse(array[2]) : 0;
	}
}
