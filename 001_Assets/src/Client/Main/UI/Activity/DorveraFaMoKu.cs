/*
 * Shows a boss activity panel with the boss's drop rewards, a 3D model preview and live boss
 * stats. Awake binds the widgets, fills the drop slots from world boss row 1000, builds the model
 * through FakeObject and then calls OnEnable. OnEnable listens for the boss-info reply, sends the
 * request that produces it, and starts TimeTick. TimeTick shows m_Effect each frame while any
 * weekly open window of activity row 11 is active. The buttons open help, travel to the boss if
 * the player's level allows it, show or hide the boss info panel, and open the exchange shop.
 */
using Shark;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.FakeObject;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DorveraFaMoKu : ComponentBase
{
    private GameObject m_RankDrop;
    private GameObject m_DropPanel;
    private GameObject m_Bossattr;
    private GameObject m_BossInfoPanel;
    private GameObject m_Effect;
    private UILabel m_BossName;
    private UILabel m_BossLevel;
    private AttributeList m_attrlist;
    private FB_ActivityBase m_Data;
    private FakeObject FakeObj;
    private UITexture FakeObjTexture;  
    private FB_WorldBoss m_BossData;
    private UILabel Tips;

    WorldBossData BossData
    {
        get { return GameManager.gameManager.PlayerDataPool.WorldBossData; }
    }

    DorveraFaMoKuData DorveraFaData
    {
        get { return GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData; }
    }
    /// <summary>
    /// The order matters. Init binds m_DropPanel, m_BossName and the other widgets that InitPanel
    /// and UpdateBossModel write to. InitPanel loads m_Data, which ActivityTime reads every frame
    /// once OnEnable has started TimeTick.
    /// </summary>
    public override void Awake()
    {
        Init();
        InitPanel();
        UpdateBossModel();
        OnEnable();
    }

    public override void OnEnable()
    {
        // The reply to the request sent below arrives through this event, so the handler is
        // registered before the request goes out.
        CEventManager.Instance.RegisterEvent<GC_GetGongChengBossInfo_Ret>(EEventType.Event_UpdateDorveraFaBoss, UpdateBossAttr);

        NetworkSystem.Instance.SendMessage(new CG_GetGongChengBossInfo_Ask());
 
        // FakeObj is non-null only after UpdateBossModel has found its table row.
        if(FakeObj!=null)FakeObj.ShowFakeObj();
        AddAndProcessCoroutine(TimeTick());
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_GetGongChengBossInfo_Ret>(EEventType.Event_UpdateDorveraFaBoss, UpdateBossAttr);
        RemoveCoroutine(TimeTick());
    }



    public override void OnDestroy()
    {
        m_RankDrop = null;
        m_DropPanel = null;
        m_Bossattr = null;
        m_BossInfoPanel = null;
        m_Effect = null;
        m_BossName = null;
        m_BossLevel = null;
        m_attrlist = null;
        m_Data = null;
        FakeObj = null;
        FakeObjTexture = null;
        m_BossData = null;
        Tips = null;
    }

    private void UpdateBossModel()
    {
        // If row 970037 is missing, the method returns without creating a model or setting the
        // name label.
        var fDat = FB_RoleBaseAttrProvider.Instance.GetDataById(970037);
        if (fDat == null)
        {
            return;
        }
        if (FakeObj == null)
        {
            FakeObj = new FakeObject();           
        }
        // The model is rebuilt only when none is loaded or the loaded model's id differs from the
        // row's CharModelID, so repeated calls reuse the existing model.
        if (FakeObj.FakeObjectById == null
            || FakeObj.FakeObjectById.Id != fDat.CharModelID)
        {
            FakeObj.initFakeObject(fDat.CharModelID,
                                 GameManager.gameManager.ActiveScene.FakeObjTrans
                                 , GameDefine_Globe.EFakeObjType.MainPlayer,
                                 -1, -1,
                                 -1, -1,
                                 -1,
                                 -1,
                                 -1,
                                 EFakeObjActivityAvatarType.Type_UIShow);
        }

        m_BossName.text = fDat.Name;
    }

    /// <summary>
    /// Each of the first five children of m_Bossattr holds its value label as its own first child,
    /// in the order HP, attack, defence, hit, miss; reordering those prefab children would mislabel
    /// the values. A level of 120 shows as "[i]Lv.120".
    /// </summary>
    private void UpdateBossAttr(GC_GetGongChengBossInfo_Ret vMsg)
    {
        m_Bossattr.transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = vMsg.Hp.ToString();
        m_Bossattr.transform.GetChild(1).GetChild(0).GetComponent<UILabel>().text = vMsg.Attack.ToString();
        m_Bossattr.transform.GetChild(2).GetChild(0).GetComponent<UILabel>().text = vMsg.Defence.ToString();
        m_Bossattr.transform.GetChild(3).GetChild(0).GetComponent<UILabel>().text = vMsg.Hit.ToString();
        m_Bossattr.transform.GetChild(4).GetChild(0).GetComponent<UILabel>().text = vMsg.Miss.ToString();
        m_BossLevel.text = "[i]Lv." + vMsg.Level;
    }

    /// <summary>
    /// The indices follow the prefab's fixed attribute list order, and buttons 3 and 4 both hide
    /// the boss info panel. The tips text comes from activity row 11, the same row InitPanel stores
    /// in m_Data.
    /// </summary>
    private void Init()
    {
        m_attrlist = GetAttrList();
        m_DropPanel = m_attrlist.m_lstGameObj[0];
        m_RankDrop = m_attrlist.m_lstGameObj[1];
        m_BossInfoPanel = m_attrlist.m_lstGameObj[2];
        m_Bossattr = m_attrlist.m_lstGameObj[3];
        m_Effect = m_attrlist.m_lstGameObj[4];
        m_BossName = m_attrlist.m_lstLabel[0];
        m_BossLevel = m_attrlist.m_lstLabel[1];
        Tips = m_attrlist.m_lstLabel[2];
        Tips.text = FB_ActivityBaseProvider.Instance.GetDataById(11).TimeDesc;

        FakeObjTexture = m_attrlist.m_lstTexture[0];
        // The preview texture displays the render target of the camera on the active scene's
        // FakeObjRoot.
        FakeObjTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        EventDelegate.Add(m_attrlist.m_lstUIButton[0].onClick, OnHelpBtnClick);
        EventDelegate.Add(m_attrlist.m_lstUIButton[1].onClick, OnEnterBtnClick);
        EventDelegate.Add(m_attrlist.m_lstUIButton[2].onClick, OnBossDataBtnClick);
        EventDelegate.Add(m_attrlist.m_lstUIButton[3].onClick, OnCloseBtnClick);
        EventDelegate.Add(m_attrlist.m_lstUIButton[4].onClick, OnCloseBtnClick);
        EventDelegate.Add(m_attrlist.m_lstUIButton[5].onClick, OnShopBtnClick);
    }

    private void InitPanel()
    {
        m_Data = FB_ActivityBaseProvider.Instance.GetDataById(11);
        if (m_Data == null) return;
        m_BossData = FB_WorldBossProvider.Instance.GetDataById(1000);
        if (m_BossData == null) return;

        // The drop panel needs at least eight children and the rank drop panel at least three.
        // Slot i shows entry i of the boss row's show list or sure-drop list, with the get-path
        // link turned off after the item is set.
        for (int i = 0; i < 8; i++)
        {
            UIItemCtrl ItemCtrl = CheckAndAddComp<UIItemCtrl>(m_DropPanel.transform.GetChild(i).gameObject);
            Games.Item.CItem item = new Games.Item.CItem();
            item.ItemId = m_BossData.GetShowItemIDList(i);
            ItemCtrl.ChangeItem(item);
            ItemCtrl.m_ShowGetPath = false;
        }
        for (int i = 0; i < 3; i++)
        {
            UIItemCtrl ItemCtrl = CheckAndAddComp<UIItemCtrl>(m_RankDrop.transform.GetChild(i).gameObject);
            Games.Item.CItem item = new Games.Item.CItem();
            item.ItemId = m_BossData.GetSureDropItemIDList(i);
            ItemCtrl.ChangeItem(item);
            ItemCtrl.m_ShowGetPath = false;
        }
    }

    /// <summary>
    /// yield return 0 resumes on the next frame, so m_Effect follows ActivityTime once per frame
    /// for as long as the coroutine runs.
    /// </summary>
    private IEnumerator TimeTick()
    {
        while (true)
        {
            if (ActivityTime())
            {
                m_Effect.SetActive(true);
            }
            else
            {
                m_Effect.SetActive(false);
            }
            yield return 0;
        }

    }

    /// <summary>
    /// Checks up to five weekly windows and skips any slot whose open time is -1. The result is
    /// true when, for any used slot, both TimeCheckHelp checks pass for that slot's open and end
    /// values. A later slot that fails does not clear an earlier match.
    /// </summary>
    private bool ActivityTime()
    {
        bool TriggerTime = false;
        for (int i = 0; i < 5; i++)
        {
            if (m_Data.GetOpenTimeList(i) != -1)
            {
                if (TimeCheckHelp.Instance.IsTrigger_BeginTime(ETimeType.EEveryWeek, m_Data.GetOpenTimeList(i)) &&
                TimeCheckHelp.Instance.IsTrigger_EndTime(ETimeType.EEveryWeek, m_Data.GetEndTimeList(i)))
                {
                    TriggerTime = true;
                }
            }
        }
        return TriggerTime;
    }

    private void OnShopBtnClick()
    {
        // The tab event is fired from inside the ShowUI callback rather than straight after the
        // call.
        UIManager.ShowUI(UIInfo.ExchangeShopUI, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ExShopOpenTab, (int)2,(int)101, null);
        });
    }
    private void OnHelpBtnClick()
    {
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(14312), StrDictionary.GetClientDictionaryString(14311), NGUIText.Alignment.Left);
    }

    private void OnEnterBtnClick()
    {
        // Below level 351 the player only sees message tip 8548 and the panel stays open.
        // Otherwise a travel request goes out for world boss 1000, the same id InitPanel reads its
        // drops from, and the panel closes.
        if(Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.Level<351)
        {
            MessageTipManager.ShowTips(8548, "");
            return;
        }
        BossData.RequestGotoWorldBoss(1000);
        UIManager.CloseUI(UIInfo.DorveraFaMoKu);
    }
    private void OnBossDataBtnClick()
    {
        m_BossInfoPanel.SetActive(true);
    }
    private void OnCloseBtnClick()
    {
        m_BossInfoPanel.SetActive(false);
    }
}
