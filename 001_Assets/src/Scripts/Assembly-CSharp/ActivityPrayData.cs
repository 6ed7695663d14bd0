/*
 * Holds the client-side state of the prayer draw activity: the player's draw record and the goods
 * already exchanged in the activity shop. Server replies are folded in through
 * UpdateDataByMessage. The shop rows read exchanged counts through GetGoodCountByItemId. The two
 * send methods ask the server for a single draw or a multi draw. The getters create an empty store
 * whenever none exists.
 */
using System;
using System.Collections.Generic;
using Shark;


public class ActivityPrayData
{
	/// <summary>
	/// Set from the confirm box in the show panel; while true, draws skip the cost confirmation.
	/// </summary>
	public bool IsOpenUI;
	public bool IsOption;
    /// <summary>
    /// 玩家祈祷抽奖信息
    /// </summary>
    private SMDPrayRecordData m_RecordData;
    public SMDPrayRecordData RecordData
    {
        get
        {
            if (m_RecordData == null)
                m_RecordData = new SMDPrayRecordData();
            return m_RecordData;
        }
    }

    /// <summary>
    /// 玩家兑换物品信息
    /// </summary>
    private List<SMDGoodInfo> m_GoodShopList;
    public List<SMDGoodInfo> GoodShopList
    {
        get
        {
            if (m_GoodShopList == null)
                m_GoodShopList = new List<SMDGoodInfo>();
            return m_GoodShopList;
        }
    }

	public ActivityPrayData()
	{
		m_RecordData = new SMDPrayRecordData();
		m_GoodShopList = new List<SMDGoodInfo>();
	}

	public void UpdateDataByMessage(GC_ActivityPray_Ret vMsg)
	{
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.RecordDataSpecified)
		{
			// The record is replaced only when the reply carries one; otherwise the previous
			// record stays.
			this.m_RecordData = vMsg.RecordData;
		}
		// Action 3 is the exchange request sent by the shop rows. Its reply carries the full
		// bought list, so the list is replaced rather than merged.
		if (vMsg.Action == 3)
		{
			this.m_GoodShopList.Clear();
			this.m_GoodShopList.AddRange(vMsg.BuyGoods);
		}
	}

    public int GetGoodCountByItemId(int itemId)
    {
        // Linear scan that returns the count of the first entry with a matching id, and 0 when the
        // item was never exchanged.
        for (int i = 0; i < m_GoodShopList.Count; i++)
        {
            if (m_GoodShopList[i].GoodId == itemId)
            {
                return m_GoodShopList[i].GoodCount;
            }
        }
        return 0;
    }

    public void SendOneDrawMessage()
    {
        CG_ActivityPray_Ask msg = new CG_ActivityPray_Ask();
        // Action 1 asks for a single draw; SendTenDrawMessage uses action 2 for the multi draw.
        msg.Action = 1;
        msg.ActivityId = GameManager.gameManager.ServerCfg.ActivityPrayActivityId;
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void SendTenDrawMessage()
    {
        CG_ActivityPray_Ask msg = new CG_ActivityPray_Ask();
        msg.Action = 2;
        msg.ActivityId = GameManager.gameManager.ServerCfg.ActivityPrayActivityId;
        NetworkSystem.Instance.SendMessage(msg);
    }


    public bool CheckChangeShopRedPoint()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenEnum.FunctionOpenEnum_ActivityPray))
            return false;
        ServerConfig cfg = GameManager.gameManager.ServerCfg;
        // DateTime ticks are 100 ns, so multiplying by 10000 reads CurServerTime as milliseconds.
        DateTime currentDate = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (currentDate >= cfg.ActivityPrayStartTime && currentDate < cfg.ActivityPrayEndTime)
            return false;
        return false;
    }
}
