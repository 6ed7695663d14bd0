/*
 * Answers purchase and red-point questions by combining server mission data with config tables.
 * BuyNoGet checks one gift row against a gold counter and against a per-gift bit in a buy-state
 * word. The investment methods group config rows into play types by ID / 100 and ask
 * GetYuanBaoInvest about each slot, ID % 100, of the current type.
 */
using Shark;
using System.Collections.Generic;
public partial class UpAndRedPointManager
{
    public enum ESelectType
    {
        RedPoint,
        LevelMission,

        ItemMission
    }
    private enum EStageType
    {
        Type_Opened,
        Type_CanOpen,
        Type_NoOpen,
    }
    private  bool BuyNoGet(int index)
    {
        // Gift rows are keyed 700 + index, so index 0 is row 700.
        FB_OperationActivityGift curData = FB_OperationActivityGiftProvider.Instance.GetDataById(700 + index);
        if (curData == null) return false;
        bool _isCanBuy = false;
        int completeMission = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MissionDataId_Gold);
        // Row 700 only needs a positive counter; other rows need the counter to reach their Param.
        if (curData.ID == 700)
        {//元宝是不绑定元宝
            _isCanBuy = completeMission > 0;
        }
        else
        {
            _isCanBuy = completeMission >= curData.Param;
        }
        int _curBuyState = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MissionDataId_OperationActivityGiftBuyState);
        // + binds tighter than <<, so the tested bit is index + 1: index 0 tests value 2, and
        // index 2 tests value 8. The result is true when the gift is eligible and that bit is
        // still clear.
        if (_isCanBuy && (_curBuyState & (1 << index + 1)) == 0) return true;
        return false;
    }
    //检查宝宝投资是否都买过了
    public bool CheckYuanBaoTouZiAllTaken()
    {
        // A stored play type of 0 is treated as type 3.
        int curPlayType = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MissionDataId_YuanBaoInvestCurrentPlayType);
        if (curPlayType == 0)
        {
            curPlayType = 3;
        }
        FB_SYHYuanBaoInvestType csTypeData = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(curPlayType);
        if (csTypeData == null)
        {
            return false;
        }
        List<FB_SYHYuanBaoInvest> items = FB_SYHYuanBaoInvestProvider.Instance.ListData;
        List<FB_SYHYuanBaoInvest> curDatas = new List<FB_SYHYuanBaoInvest>();
        for (int i = 0; i < items.Count; i++)
        {

            // Config IDs pack type and slot together: ID 305 is type 3, slot 5.
            if (items[i].ID / 100 == curPlayType)
            {
                curDatas.Add(items[i]);
            }
        }
        int count = 0;
        for (int i = 0; i < curDatas.Count; i++)
        {
            int type = curDatas[i].ID / 100;
            if (type == curPlayType)
            {
                if (GetYuanBaoInvest(curDatas[i].ID % 100))
                {
                    count += 1;
                }
            }
        }
        // True when no slot of the current type gets a true answer from GetYuanBaoInvest,
        // including when the type has no rows.
        if (count == 0)
        {
            return true;
        }
        return false;
    }
    //是否还可以打开投资
    public bool IsYuanBaoInvestOpen2(bool IsRed = false)
    {
        int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        // Below level 100 it is closed. At exactly 100 it is open regardless of
        // IsCanYuanBaoInvest; above 100 it is open only while IsCanYuanBaoInvest returns true.
        if (level < 100)
        {
            return false;
        }
        bool _IsCanByYuanBaoInvest = IsCanYuanBaoInvest();


        if (level > 100 && !_IsCanByYuanBaoInvest)
        {
            return false;
        }

        return true;
    }
    //是否还有可买的投资
    public bool IsCanYuanBaoInvest()
    {
        // Unlike CheckYuanBaoTouZiAllTaken, the stored type is used as is. A type with no config
        // row, or any type other than 3, counts as still purchasable.
        int curPlayType = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MissionDataId_YuanBaoInvestCurrentPlayType);

        FB_SYHYuanBaoInvestType csTypeData = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(curPlayType);
        if (csTypeData == null)
        {
            return true;
        }
        if (curPlayType != 3)
        {
            return true;
        }

        List<FB_SYHYuanBaoInvest> items = FB_SYHYuanBaoInvestProvider.Instance.ListData;
        // For type 3 only, the first slot that GetYuanBaoInvest accepts makes the answer true.
        for (int i = 0; i < items.Count; i++)
        {
            int type = items[i].ID / 100;
            if (type == curPlayType)
            {
                int csId = items[i].ID % 100;
                bool isCanBuy = GetYuanBaoInvest(csId);
                if (isCanBuy)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
