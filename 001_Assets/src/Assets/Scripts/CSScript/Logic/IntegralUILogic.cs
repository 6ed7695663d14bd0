/*
 * Builds a scrollable list of the currencies (integral points) the player has unlocked, with one
 * IntegralItem per entry, and handles clicks on each entry's button. IntegralUILogic filters
 * FB_CurrencyBaseProvider rows by unlock rules and passes each row to IntegralItem.InitItem. On a
 * click it leaves only that row marked as selected. IntegralItem reads current amounts and limit
 * counters from GameManager data. Its shop button opens a shop or another UI, then fires an event
 * once that UI has loaded, using target parameters from the same row. TipIntegral fills name and
 * description labels from rows sent with Event_UpateTipIntegral while it is enabled.
 */
using Shark;
using System.Collections.Generic;
using System.Text;
using UnityEngine;


/// <summary>
/// One row of the list. m_Data holds the row passed to InitItem, and every click handler reads it,
/// so ShopBtnOnClick does nothing until InitItem has run.
/// </summary>
public class IntegralItem : ComponentBase
{
    /// <summary>
    /// Type_Shop is 0 and Type_UI is 1; both are compared against the row's integer TargetType.
    /// </summary>
    private enum EJumpType { Type_Shop, Type_UI };

    public UISprite m_IntegralIcon;

    public UILabel m_NameLabel;

    public UILabel m_CountLabel;

    public UILabel m_LimitLabel;

    public GameObject m_Select;

    private FB_CurrencyBase m_Data;

    public FB_CurrencyBase IntegralData { get { return this.m_Data; } }

    /// <summary>
    /// Fills icon, name and current amount, then the limit label. A Limit of -1 means no limit and
    /// hides that label; any other value shows used/limit.
    /// </summary>
    public void InitItem(FB_CurrencyBase vData)
    {
        this.m_Data = vData;
        this.m_IntegralIcon.spriteName = vData.IconPath;
        this.m_NameLabel.text = vData.Name;
        this.m_CountLabel.text = "" + GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(vData.ID);
        if (vData.Limit != -1)
        {
            // The value stored under TimeDataID is compared with what CheckRefreshTime returns for
            // the daily or weekly period; for any other LimitType, tData stays -1.
            int tIntLastDay = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.TimeDataID);
            int tData = -1;
            switch (vData.LimitType)
            {
                case (int)ECurrencyLimitType.Type_Daily:
                    tData = TimeCheckHelp.CheckRefreshTime(tIntLastDay, ERefreshType.Day);
                    break;
                case (int)ECurrencyLimitType.Type_Weekly:
                    tData = TimeCheckHelp.CheckRefreshTime(tIntLastDay, ERefreshType.Week);
                    break;

            }
            // The builder is taken from MyStrBuilder and handed back with Recycle once ToString
            // has copied the text out.
            StringBuilder tLimitStr = MyStrBuilder.Get();
            // A nonzero stored value that differs from tData shows 0 used instead of the counter
            // under NumberDataID; with Limit 10 the label reads 0/10. A stored 0, or a match,
            // shows the counter, such as 3/10.
            if (tIntLastDay != 0 && tIntLastDay != tData)
            {
                tLimitStr.Append("0/");
                tLimitStr.Append(vData.Limit);
            }
            else
            {
                tLimitStr.Append(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.NumberDataID));
                tLimitStr.Append("/");
                tLimitStr.Append(vData.Limit);
            }
            string tLimitText = tLimitStr.ToString();
            MyStrBuilder.Recycle(tLimitStr);
            this.m_LimitLabel.text = tLimitText;
        }
        else
        {
            this.m_LimitLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Both setters change the active state only when it differs from the wanted one.
    /// </summary>
    public void SetSelectFalse()
    {
        if (this.m_Select.activeSelf)
        {
            this.m_Select.SetActive(false);
        }
    }

    public void SetSelectTrue()
    {
        if (!this.m_Select.activeSelf)
        {
            this.m_Select.SetActive(true);
        }
    }

    /// <summary>
    /// TargetType 0 goes through OpenShop. TargetType 1 opens the UI whose id is target parameter 0
    /// and, once it loads, fires Event_IntegralItemBtnClick with parameter 1. Other values do
    /// nothing.
    /// </summary>
    public void ShopBtnOnClick()
    {
        if (this.m_Data != null)
        {
            switch (this.m_Data.TargetType)
            {
                case (int)EJumpType.Type_Shop:
                    this.OpenShop();
                    break;
                case (int)EJumpType.Type_UI:
                    UIManager.ShowUI(this.m_Data.GetTargetParamList(0), new UILoadTask.OnOpenUIDelegate(this.OpenUIOnCall_UI));
                    break;
            }
        }
    }

    /// <summary>
    /// Chooses a shop by target parameter 0. Any value except 3 or 5 opens UI 18, whose callback
    /// sends parameters 0 and 1. A value of 5 while the main player's GuildGuid is -1 shows tip
    /// 520006 and opens nothing. A value of 3, or 5 with a guild, opens UI 159, whose callback
    /// sends parameter 1 only.
    /// </summary>
    private void OpenShop()
    {
        if (this.m_Data.GetTargetParamList(0) != 3 && this.m_Data.GetTargetParamList(0) != 5)
        {
            UIManager.ShowUI(18, new UILoadTask.OnOpenUIDelegate(this.OpenUIOnCall_ShopCheng));
        }
        else if (this.m_Data.GetTargetParamList(0) == 5
            && Singleton<ObjManager>.Instance.MainPlayer.GuildGuid == -1L)
        {
            MessageTipManager.ShowTips(520006);
        }
        else
        {
            UIManager.ShowUI(159, new UILoadTask.OnOpenUIDelegate(this.OpenUIOnCall_ShopJifen));
        }
    }

    /// <summary>
    /// Runs when UI 18 has loaded and fires its event whether or not bSucc is true.
    /// </summary>
    private void OpenUIOnCall_ShopCheng(bool bSucc, object[] param)
    {
        CEventManager.Instance.FireEvent<int, int>(EEventType.Event_ExShopOpenTab, this.m_Data.GetTargetParamList(0), this.m_Data.GetTargetParamList(1), null);
    }

    private void OpenUIOnCall_ShopJifen(bool bSucc, object[] param)
    {
        CEventManager.Instance.FireEvent<int>(EEventType.Event_ExShopOpenTab, this.m_Data.GetTargetParamList(1), null);
    }

    /// <summary>
    /// Fires only when the UI reports a successful load.
    /// </summary>
    private void OpenUIOnCall_UI(bool bSuccess, object[] param)
    {
        if (bSuccess)
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_IntegralItemBtnClick, this.m_Data.GetTargetParamList(1), null);
        }
    }
}

/// <summary>
/// Root of the list window. itemRoot01 is created once in Awake and passed to the grid helpers as
/// the node for item objects.
/// </summary>
public class IntegralUILogic : ComponentBase
{
    /// <summary>
    /// Local to this class and read only by GetIntegralList: Type_Level is 0 and Type_Realm is 1,
    /// matched against UnlockType.
    /// </summary>
    private enum ECurrencyLimitType
    {
        Type_Level,
        Type_Realm
    }

    public UIScrollView m_IntegralScrollView;

    public UIGrid m_IntegralGrid;

    public GameObject m_IntegralItemObj;

    private GameObject itemRoot01;


    public override void Awake()
    {
        if (this.itemRoot01 == null)
        {
            this.itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        this.UpdateIntegralList();
    }

    /// <summary>
    /// Rebuilds the rows from GetIntegralList. It hides the grid's children, then fetches one item
    /// object per entry through GetChild with the template m_IntegralItemObj, initializes it and
    /// sets its click handler. Finally it repositions the grid and resets the scroll view. An empty
    /// list changes nothing, so rows from an earlier call stay as they were.
    /// </summary>
    public void UpdateIntegralList()
    {
        List<FB_CurrencyBase> tIntegralList = this.GetIntegralList();
        if (tIntegralList != null && tIntegralList.Count > 0)
        {
            m_IntegralGrid.HideChildren(this.itemRoot01, 0);
            for (int i = 0; i < tIntegralList.Count; i++)
            {
                GameObject tItem = this.m_IntegralGrid.gameObject.GetChild(this.itemRoot01, this.m_IntegralItemObj);
                this.CheckAndAddComp<IntegralItem>(tItem).InitItem(tIntegralList[i]);
                UIEventListener.Get(tItem).onClick = new UIEventListener.VoidDelegate(this.ItemBtnOnClcik);
            }
            m_IntegralGrid.Reposition();
            this.m_IntegralScrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Clears the selection mark on every grid child, then sets it on the clicked object, so only
    /// that row ends up marked.
    /// </summary>
    private void ItemBtnOnClcik(GameObject vObj)
    {
        Transform tTransform = this.m_IntegralGrid.transform;
        for (int i = 0; i < tTransform.childCount; i++)
        {            
            this.CheckAndAddComp<IntegralItem>(tTransform.GetChild(i).gameObject).SetSelectFalse();
        }
        this.CheckAndAddComp<IntegralItem>(vObj).SetSelectTrue();
    }

    private void OpenUIOnCall_Integral(bool bSync, object[] vParam)
    {
        FB_CurrencyBase tIntegral = vParam[0] as FB_CurrencyBase;
        CEventManager.Instance.FireEvent<FB_CurrencyBase>(EEventType.Event_UpateTipIntegral, tIntegral, null);
    }

    /// <summary>
    /// Keeps provider order. UnlockType -1 is always included. UnlockType 0 needs a player level of
    /// at least UnlockParam, and 1 needs the realm's AdvancedData.ID to be at least UnlockParam;
    /// any other value is left out. Example: UnlockType 0 with UnlockParam 30 drops the entry at
    /// level 29 and keeps it at level 30.
    /// </summary>
    private List<FB_CurrencyBase> GetIntegralList()
    {
        List<FB_CurrencyBase> tIntegralList = new List<FB_CurrencyBase>();
        List<FB_CurrencyBase> tList = FB_CurrencyBaseProvider.Instance.ListData;
        for (int i = 0; i < tList.Count; i++)
        {
            FB_CurrencyBase tCurrencyBase = tList[i];
            if (tCurrencyBase.UnlockType == -1)
            {
                tIntegralList.Add(tCurrencyBase);
            }
            else
            {
                bool tIsUnlock = false;
                switch (tCurrencyBase.UnlockType)
                {
                    case (int)ECurrencyLimitType.Type_Level:
                        tIsUnlock = GameManager.gameManager.PlayerDataPool.AttrData.Level >= tCurrencyBase.UnlockParam;
                        break;
                    case (int)ECurrencyLimitType.Type_Realm:
                        tIsUnlock = GameManager.gameManager.PlayerDataPool.RealmData.AdvancedData.ID >= tCurrencyBase.UnlockParam;
                        break;
                }
                if (tIsUnlock)
                {
                    tIntegralList.Add(tCurrencyBase);
                }
            }
        }
        return tIntegralList;
    }

    public void CLoseUIBtnOnClick()
    {
        UIManager.CloseUI(162);
    }
}

/// <summary>
/// Shows one currency's name and dictionary description when Event_UpateTipIntegral fires. It
/// listens only while enabled, so an event fired while it is disabled is not shown.
/// </summary>
public class TipIntegral : ComponentBase
{
    public UILabel m_NameLabel;

    public UILabel m_InfoLabel;

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<FB_CurrencyBase>(EEventType.Event_UpateTipIntegral, this.InitItem);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<FB_CurrencyBase>(EEventType.Event_UpateTipIntegral, this.InitItem);
    }

    private void InitItem(FB_CurrencyBase vData)
    {
        this.m_NameLabel.text = vData.Name;
        this.m_InfoLabel.text = StrDictionary.GetClientDictionaryString(vData.DictID);
    }

    public void CloseUIBtnOnClick()
    {
        UIManager.CloseUI(163);
    }
}
