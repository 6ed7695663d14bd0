/*
 * Shows a fixed purchase offer: the RMB row with id m_RmbId supplies the item grid, the price on
 * the buy label and the payment request, while a countdown to the end time stored in mission data
 * 2721 is redrawn every frame. Awake runs InitVariables and InitInspector, then Start, whose
 * OnShow calls SetRightInfo to fill the grid and price; this order matters because SetItemInfo
 * needs both m_ItemRoot01 from InitVariables and m_Grid from InitInspector. The frame timer makes
 * Update call SetTimeInfo, and OnDestroy hides the fake object through Dispose.
 */
using Games;
using Games.FakeObject;
using Games.Item;
using Games.LogicObj;
using Games.Mission;
using Shark;
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using GlobeDefine = Games.GlobeDefine;

public class XianShiMiaoSha2 : ComponentBase
{
    UITexture m_FakeTexture;
    UIScrollView m_SV;
    UIGrid m_Grid;
    GameObject m_Item;
    UILabel m_Time;
    UILabel m_Buy;

    int m_RmbId;
    int m_ClientConfigId;

    FakeObject m_FakeObj;

    /// <summary>
    /// Display flags passed to UIItemCtrl.ChangeItem, computed once in InitVariables.
    /// </summary>
    int m_BitNum = 0;


    private void InitVariables()
    {
        // 直接配置限时秒杀2档位以及所需道具
        m_RmbId = 42001;
        // 配置为制定活动的天限时秒杀2的形象
        m_ClientConfigId = 62002;

        m_FakeObj = new FakeObject();
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EBitNumOfItemShowType.TianXianShiMiaoSha2);

        // Holder node passed to HideChildren and GetChild in SetItemInfo, created under this
        // panel's own object.
        m_ItemRoot01 = UIManager.CreateEmptyNode(gameObject);

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }


    private void InitInspector()
    {
        AttributeList attr = GetAttrList();
        List<GameObject> lstGameObj = attr.m_lstGameObj;
        List<UILabel> lstLabel = attr.m_lstLabel;
        List<UIButton> lstButton = attr.m_lstUIButton;

        m_FakeTexture = lstGameObj[0].GetComponent<UITexture>();
        // The texture shows what the scene's fake-object camera renders into its target texture.
        m_FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        
        m_SV = lstGameObj[1].GetComponent<UIScrollView>();
        m_Grid = lstGameObj[2].GetComponent<UIGrid>();
        m_Item = lstGameObj[3];
        m_Time = lstGameObj[4].GetComponent<UILabel>();
        m_Buy = lstGameObj[5].GetComponent<UILabel>();


        // Buttons are indexed by EUIButtonTypeTXSMS2, so the attribute list's button order must
        // follow that enum.
        lstButton[(int)EUIButtonTypeTXSMS2.Close].onClick.Add(new EventDelegate(OnCloseBtnClick));
        lstButton[(int)EUIButtonTypeTXSMS2.Buy].onClick.Add(new EventDelegate(OnBuyBtnClick));
    }

    // 第一次在nui上点击时会调用这里
    public override void Awake()
    {
        InitVariables();
        InitInspector();

        // Lifecycle methods are called directly so setup, enabling and the first fill all happen
        // inside Awake.
        OnEnable();

        Start();
    }

    private void Start()
    {
        OnShow();
    }

    public override void OnEnable()
    {

    }

    public override void Update()
    {
        SetTimeInfo();
    }

    public override void OnDisable()
    {
    }

    private void Dispose()
    {
        // The null check covers a destroy that happens before InitVariables has created the fake
        // object.
        if (m_FakeObj != null)
        {
            m_FakeObj.HideFakeObj(true);
        }
    }

    public override void OnDestroy()
    {
        Dispose();
        OnDisable();
    }
    // 主界面上点击时会调用这里
    public void OnShow()
    {
        SetRightInfo();
    }


    public void OnHide()
    {
        
    }

    private void SetLeftInfo()
    {

        FB_ClientConfig data = FB_ClientConfigProvider.Instance.GetDataById(m_ClientConfigId);
        if (data == null)
        {
            return;
        }
        if (m_FakeObj.FakeObjectById == null || m_FakeObj.FakeObjectById.Id != data.Param)
        {
            m_FakeObj.initFakeObject(data.Param, GameManager.gameManager.ActiveScene.FakeObjTrans, GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow);
        }
        else
        {
            m_FakeObj.ShowFakeObj();
        }
    }

    private void SetRightInfo()
    {
        SetItemInfo();

        SetBtnInfo(); 
    }

    GameObject m_ItemRoot01;
    private void SetItemInfo()
    {
        var itemData = FB_RMBProvider.Instance.GetDataById(m_RmbId);
        if (itemData == null)
        {
            return;
        }

        // HideChildren runs before the refill, and each entry used in the loop is re-activated
        // explicitly.
        NGUITools.HideChildren(m_Grid, m_ItemRoot01);
        for (int i = 0; i < itemData.ItemIdListLength; i++)
        {
            // Only negative ids are skipped; an id of 0 still gets an entry.
            if (itemData.GetItemIdList(i) >= 0)
            {
                CItem tableItem = new CItem();
                tableItem.ItemId = itemData.GetItemIdList(i);
                tableItem.ItemCount = itemData.GetItemCountList(i);
                GameObject goItem = NGUITools.GetChild(m_Grid.gameObject, m_ItemRoot01, m_Item);
                UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(goItem);
                itemCtrl.gameObject.SetActive(true);
                itemCtrl.ChangeItem(tableItem, m_BitNum);
                itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }
        // The grid is laid out again because the number of shown entries may have changed.
        m_Grid.Reposition();
    }

    private void SetTimeInfo()
    {
        // The end time comes from mission data 2721 through TimeCheckHelp.GetTime and is read
        // every frame, so a change in that value shows up on the next frame.
        System.DateTime endTime = Shark.TimeCheckHelp.GetTime(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)2721));
        System.DateTime curTime = new System.DateTime(ServerTimeHelper.CurServerTime * Games.GlobeDefine.GameDefine_Time.TIMESPAN_TICK);
        // After the end the label shows dictionary text behind a color tag and no countdown.
        if (curTime > endTime)
        {
            UIManager.SetLabel(m_Time, "[5fffb9]" + StrDictionary.GetClientDictionaryString(34615));
            return;
        }

        System.TimeSpan ts1 = endTime - curTime;

        StringBuilder sb = MyStrBuilder.Get();
        // Hours appear only when non-zero and days never: 1 h 5 min 7 s 340 ms gives "1:05:07.34",
        // and 5 min 7 s 340 ms gives "05:07.34"; the last part is hundredths from Milliseconds /
        // 10.
        if (ts1.Hours != 0)
        {
            sb.Append(ts1.Hours);
            sb.Append(":");
        }
        sb.Append(ts1.Minutes.ToString("D2"));
        sb.Append(":");
        sb.Append(ts1.Seconds.ToString("D2"));
        sb.Append(".");
        sb.Append((ts1.Milliseconds / 10).ToString("D2"));
        string str = sb.ToString();
        // The string is taken before the builder goes back to MyStrBuilder for reuse.
        MyStrBuilder.Recycle(sb);

        UIManager.SetLabel(m_Time, StrDictionary.GetClientDictionaryString(590038, str));
    }

    private void SetBtnInfo()
    {
        FB_RMB data = FB_RMBProvider.Instance.GetDataById(m_RmbId);
        if (data == null)
        {
            return;
        }

        // Price is in hundredths and divided as an integer: 650 shows as 6.
        UIManager.SetLabel(m_Buy, StrDictionary.GetClientDictionaryString(40002004, data.Price / 100));
    }

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(UIInfo.XianShiMiaoSha2,true, false);
    }

    private void OnBuyBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        var rmbData = FB_RMBProvider.Instance.GetDataById(m_RmbId);
        if (rmbData == null)
        {
            return;
        }

        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        LoginData loginData = GameManager.gameManager.LoginInfo;
        // Quantity argument: 1 for rows with a shop id, otherwise the price in whole units, so 600
        // gives 6.
        int nYuanBaoCost = rmbData.ShopId > 0? 1 : (rmbData.Price / 100);
        Utils.Pay(rmbData.Name, rmbData.ID, 1, (rmbData.Price / 100), rmbData.Name,
            playerData.Money.GetMoney_YuanBao(),
            Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(), playerData.MainPlayerBaseAttr.Level, playerData.MainPlayerBaseAttr.RoleName, loginData.AccData.m_nServerId.ToString(), loginData.AccData.m_strServerName, playerData.VipLvl.ToString(), rmbData.PlatformProductId,rmbData.ShopId, nYuanBaoCost.ToString());
        // The panel closes right after the payment request, without waiting for a result.
        UIManager.CloseUI(UIInfo.XianShiMiaoSha2, true, false);
    }

}
