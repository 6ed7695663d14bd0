/*
 * Checks how tab-separated table text becomes typed rows. TableReader.Fill and DataInstance.Load
 * match columns to fields by header name and parse each cell as its field's type.
 * ResourceManager.LoadFBTable fills the providers' static Instance objects from the shipped tables
 * and sets GameManager.IsFinishReadTables.
 */
using Shark;
using Xunit;

// The game keeps its tables, managers and connections in statics (providers' Instance, GameManager ...), and the tests
// go through them: LoadFBTable empties and refills every table. Tests run one at a time so that none sees another's
// half-done state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TablesTests
{
	[Fact]
	public void TableTextFillsRowsByColumnNameWithEachFieldsType()
	{
		// UnknownColumn has no matching field and is ignored. The first row ends in \r\n, and the
		// # line and the blank line are skipped, so only two rows result. The last row leaves
		// Radius and DelTypeList empty.
		string text = "SkillExID\tName\tRadius\tIsPuGong\tDelTypeList\tUnknownColumn\n"
			+ "101\t普攻\t2.5\t1\t3|4|5\tx\r\n"
			+ "# a comment line\n"
			+ "\n"
			+ "102\tFire Ball\t\t0\t\t\n";
		FB_SkillExProvider table = new FB_SkillExProvider();

		TableReader.Fill(table, text, "FB_SkillEx");

		Assert.Equal(2, table.ListData.Count);
		FB_SkillEx first = table.GetDataById(101);
		Assert.Equal(101, first.SkillExID);
		Assert.Equal("普攻", first.Name);
		Assert.Equal(2.5f, first.Radius);
		// A cell of 1 reads as true for a bool field, and 0 reads as false.
		Assert.True(first.IsPuGong);
		Assert.Equal(3, first.DelTypeListLength);
		// The cell 3|4|5 splits on the bar into three ints, so index 2 gives 5.
		Assert.Equal(5, first.GetDelTypeList(2));
		FB_SkillEx second = table.GetDataById(102);
		Assert.Equal("Fire Ball", second.Name);
		// Empty cells read as the type's default: 0 for the float and an empty list.
		Assert.Equal(0f, second.Radius);
		Assert.False(second.IsPuGong);
		Assert.Equal(0, second.DelTypeListLength);
		// An id with no row gives null, not an exception.
		Assert.Null(table.GetDataById(103));
	}

	[Fact]
	public void LoadFBTableReadsTheShippedTablesAndSaysSo()
	{
		// The values asserted below come from the shipped table files, not from the test.
		ResourceManager.LoadFBTable();

		Assert.True(GameManager.IsFinishReadTables);
		FB_fwqlist server = FB_fwqlistProvider.Instance.ListData[0];
		Assert.Equal("127.0.0.1", server.Ip);
		Assert.Equal(7001, server.Port);
		Assert.Equal(-1, FB_ClientConfigProvider.Instance.GetDataById(40101).Param);
		Assert.Equal(333333, FB_ClientConfigProvider.Instance.GetDataById(20104).Param);
		Assert.Equal("确定", FB_StrDictionaryProvider.Instance.GetDataById(11153).StrDictionary);
	}

	[Fact]
	public void ServerListTextLoadsIntoTabFwqlistByIdAndInOrder()
	{
		string text = "Id\tServerName\tIp\tPort\tServerState\tWorldId\tServerStartTime\tWeight\tIsTuiJian\r\n"
			+ "#test servers\r\n"
			+ "1\tShark\t127.0.0.1\t7001\t1\t11\t-1\t5\t1\r\n"
			+ "888\tTiShen\t127.0.0.1\t7002\t0\t12\t1700000000000\t0\t0\r\n";
		DataInstance<Tab_fwqlist> servers = new DataInstance<Tab_fwqlist>();

		servers.Load(text);

		Assert.Equal(2, servers.ListData.Count);
		Assert.Equal(1, servers.ListData[0].Id);
		Tab_fwqlist tiShen = servers.GetDataById(888);
		Assert.Equal("TiShen", tiShen.ServerName);
		Assert.Equal(7002, tiShen.Port);
		Assert.Equal(12, tiShen.WorldId);
		// This cell is beyond the int range, so the column is read as long.
		Assert.Equal(1700000000000L, tiShen.ServerStartTime);
		// GetData is indexed by id here, not by position. Key 1 is the first row, whose IsTuiJian
		// is 1; the row at position 1 (id 888) has 0.
		Assert.Equal(1, servers.GetData()[1].IsTuiJian);

		servers.GetData().Clear();
		// After the lookup is cleared, a second Load with a single row leaves one row, and id 888
		// is gone.
		servers.Load("Id\tServerName\tIp\tPort\tServerState\tWorldId\tServerStartTime\tWeight\tIsTuiJian\n2\tB\t127.0.0.1\t7003\t1\t2\t-1\t1\t0\n");
		Assert.Single(servers.ListData);
		Assert.Null(servers.GetDataById(888));
	}
}
