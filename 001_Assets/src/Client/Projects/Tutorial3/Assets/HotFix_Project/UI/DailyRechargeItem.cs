/*
 * Draws one row of a daily-recharge target list: a points label, one reward item, and one of three
 * state objects. DailyRechargeLogic calls FirstInit with a FB_DailyRecharge row id, which loads
 * the row, sets the state and fills the award; later InitItem(-1) redraws the state with the
 * stored row. Points come from EMDI_DayRechargePoint and claimed flags from the bits of
 * EMDI_DayRechargeAward, and the button wired in InitInspector sends the row's ID to the server.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Games.Item;
using Shark;
public class DailyRechargeItem : ComponentBase
{
    private UILabel m_Info;
    private GameObject m_LingQuBtn;
    private GameObject m_YiLingQu;
    private GameObject m_NoLingQu;
    private UIItemCtrl m_Award;
    private int m_BitNum = -1;
    /// <summary>
    /// Row loaded by InitItem; kept so InitItem(-1), InitAward and LingQuOnClick can reuse it.
    /// </summary>
    private FB_DailyRecharge vInfo;

    private string effectName = "WSUIeffect/WS_UI_anniutishi_02_small";
    private GameObject m_EffectRoot;

    void InitInspector()
    {
        AttributeList mAtrList = transform.GetComponent<AttributeList>();
        System.Collections.Generic.List<GameObject> ilist = mAtrList.m_lstGameObj;
        m_LingQuBtn = ilist[0];
        m_YiLingQu = ilist[1];
        m_NoLingQu = ilist[2];
        m_Award = CheckAndAddComp<UIItemCtrl>(ilist[3]);
        m_EffectRoot = ilist[4];
        System.Collections.Generic.List<UILabel> llist = mAtrList.m_lstLabel;
        m_Info = llist[0];
        mAtrList.m_lstUIButton[0].onClick.Add(new EventDelegate(LingQuOnClick));
    }
    public override void Awake()
    {
        InitInspector();
        // Show-type bit number for 7401, passed with the award item to ChangeItem.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7401);

        EffectManager.Instance.CreateEffect(effectName, m_EffectRoot, 0, effectName, -1);

        AddAndProcessCoroutine(Delay());
    }
    /// <summary>
    /// Yields one frame before activating the effect root that Awake placed the effect under.
    /// </summary>
    IEnumerator Delay()
    {
        yield return 0;
        m_EffectRoot.SetActive(true);
    }

    public void FirstInit(int nId)
    {
        InitItem(nId);
        InitAward();
    }
    public void InitItem(int nId)
    {
        // -1 keeps the row loaded before; with none loaded the method returns without drawing.
        if (nId != -1)
            vInfo = FB_DailyRechargeProvider.Instance.GetDataById(nId);
        if (vInfo == null)
            return;
        // Only the last two decimal digits count: 1234 gives 34.
        int nNow = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_DayRechargePoint) % 100;
        // Below ScoreLimit shows m_NoLingQu; reached with the bit still clear shows m_LingQuBtn;
        // reached with the bit set shows m_YiLingQu. The row's ID is the bit index.
        if (nNow < vInfo.ScoreLimit)
        {
            m_NoLingQu.SetActive(true);
            m_YiLingQu.SetActive(false);
            m_LingQuBtn.SetActive(false);
        }
        else if (this.GetTreasureRecord(vInfo.ID, (int)EMissionDataId.EMDI_DayRechargeAward) == false)
        {
            m_NoLingQu.SetActive(false);
            m_YiLingQu.SetActive(true);
            m_LingQuBtn.SetActive(false);
        }
        else
        {
            m_NoLingQu.SetActive(false);
            m_YiLingQu.SetActive(false);
            m_LingQuBtn.SetActive(true);
        }
        System.Text.StringBuilder sb = MyStrBuilder.Get();
        // The points are wrapped in one NGUI color below ScoreLimit and another at or above it,
        // closed by "[-]".
        if (nNow < vInfo.ScoreLimit)
        {
            sb.Append("[FF5D6B]");sb.Append(nNow);sb.Append("[-]");
        }
        else
        {
            sb.Append("[109338]"); sb.Append(nNow); sb.Append("[-]"); 
        }
        string sb_new = sb.ToString(); MyStrBuilder.Recycle(sb);
        m_Info.text = StrDictionary.GetClientDictionaryString(151007, vInfo.ScoreLimit.ToString(), sb_new, vInfo.ScoreLimit);
    }
    public void InitAward()
    {
        int WorldLvl = GameManager.gameManager.ServerCfg.DailyRechargeWorldLvl;
        int awardTypeId = 2;
        // Picks the stage with award type 2 for the server's DailyRechargeActType and world level,
        // filtered by Parm equal to this row's ScoreLimit.
        FB_SYHXianYuShengHuiAward re = this.GetBonusStage(GameManager.gameManager.ServerCfg.DailyRechargeActType, awardTypeId, WorldLvl, vInfo.ScoreLimit);
        if (re == null)
            return;
        FB_SYHBonusByStage mBase = FB_SYHBonusByStageProvider.Instance.GetDataById(re.AwardIdex);
        if (mBase == null)
            return;

        // Only the first entry of the item list is shown.
        if (mBase.GetItemIDList(0) < 0)
            return;
        Games.Item.CItem item = new Games.Item.CItem();
        item.ItemId = mBase.GetItemIDList(0);
        item.ItemCount = mBase.GetItemNumList(0);
        item.BindFlag = true;

        m_Award.ChangeItem(item, m_BitNum);
        m_Award.SetBtnOnClickNoneBtnAndNoneGetPath();
    }
    List<FB_SYHXianYuShengHuiAward> GetAwardList()
    {
        List<FB_SYHXianYuShengHuiAward> mList = new List<FB_SYHXianYuShengHuiAward>();
        List<FB_SYHXianYuShengHuiAward> mListData = FB_SYHXianYuShengHuiAwardProvider.Instance.ListData;
        for (int i = 0; i < mListData.Count; i++)
        {
            FB_SYHXianYuShengHuiAward mData = mListData[i];
            mList.Add(mData);
        }
        return mList;
    }
    /// <summary>
    /// IndexParam above zero keeps only rows with that Parm; the default -1 turns the filter off.
    /// Among rows matching ParmSec and XianYuId it keeps the last one before the first whose
    /// LevelLimit exceeds WorldLevel, and returns null if that first row already does.
    /// </summary>
    public FB_SYHXianYuShengHuiAward GetBonusStage(int XianYuId, int AwardIndex, int WorldLevel, int IndexParam = -1)
    {
        FB_SYHXianYuShengHuiAward mCurrentStageData = null;
        List<FB_SYHXianYuShengHuiAward> Awards = GetAwardList();
        for (int i = 0; i < Awards.Count; i++)
        {
            if (IndexParam > 0 && IndexParam != Awards[i].Parm)
                continue;
            if (Awards[i].ParmSec == AwardIndex && Awards[i].XianYuId == XianYuId)
            {
                if (WorldLevel < Awards[i].LevelLimit)
                    break;
                mCurrentStageData = Awards[i];
            }
        }
        return mCurrentStageData;
    }
    /// <summary>
    /// True when bit Index of the mission value Md is clear. C# uses only the low five bits of the
    /// shift count, so Index 32 tests bit 0.
    /// </summary>
    public bool GetTreasureRecord(int Index, int Md)
    {
        if (((GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)Md)) & (int)(1 << Index)) == 0)
        {
            return true;
        }
        return false;
    }
    public void LingQuOnClick()
    {
        // Does nothing until a row has been loaded.
        if (vInfo != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
            CG_DailyRechargeAward_Ask vNetData = new CG_DailyRechargeAward_Ask();
            vNetData.AwardIndex = vInfo.ID;
            NetworkSystem.Instance.SendMessage(vNetData);
        }
    }
}
