/*
 * Drives a quantity picker popup for buying one shop item in bulk. Awake binds the widgets from
 * the attribute list by index, builds the item icon and a hidden number keyboard, and registers
 * two event handlers. Init must then be called with the shop type, entry id, unit price, item id
 * and cap before the popup shows correct data. The chosen count lives in m_Num and reaches the
 * screen only through UpdateNum, which the plus, minus and max buttons, the keyboard event and the
 * shop update event all call. Confirm sends a purchase request that matches the shop type and
 * closes the popup, and each frame CheckToClose closes it when the player presses outside the
 * background.
 */
using Games.Item;
using Net;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using UnityEngine.UI;
using Games.GlobeDefine;


public class BulkBuyTipsUILogic : ComponentBase
{
    public BulkBuyTipsUILogic()
    {
    }

    /// <summary>
    /// Count currently chosen; the plus and minus buttons keep it between 1 and MAX_NUM.
    /// </summary>
    int m_Num = 1;
    /// <summary>
    /// Upper bound for the count; Init replaces this default with the caller's cap, and both AddNum
    /// and the keyboard range use it.
    /// </summary>
    int MAX_NUM = 99;
    int COSTNUM = 10;
    /// <summary>
    /// Table id of the item being sold, set by Init and looked up in FB_CommonItemProvider by the
    /// display methods.
    /// </summary>
    int ShowItemId = -1;
    /// <summary>
    /// Selects both the currency read for balance checks and the request sent on confirm; Default
    /// matches neither branch of those switches.
    /// </summary>
    BulkBuyType m_Type = BulkBuyType.Default;
    /// <summary>
    /// Unit price; UpdateNum multiplies it by m_Num, and MaxItemBtnOnClick divides the balance by
    /// it.
    /// </summary>
    int m_Price;
    /// <summary>
    /// Id sent with the purchase request, as Id for ZheKouShop and as SelectIndex for
    /// StarGrainShop.
    /// </summary>
    int m_ShopId;
    #region InitInspector
    UIItemCtrl m_ShowItem;
    TeamTargetKeyBoardUI m_KeyBoard;
    UILabel m_BuyNum;
    UILabel m_CostNum;
    UILabel m_Info;
    UILabel m_LevelLimit;
    UILabel m_ComName;
    UIScrollView m_Scrow;
    int Flag;
    SpringPanel SpritePanel;
    GameObject m_itemPrefab;
    GameObject m_itemRoot;
    GameObject m_showItemGo;

    /// <summary>
    /// Display flags passed to UIItemCtrl.ChangeItem, computed once in InitInspector.
    /// </summary>
    int m_BitNum;
    GameObject KeyBoardRoot;
    GameObject KeyBoardPrefab;
    UILabel m_itemTypeLabel;
    UISprite m_QualitySprite = null;
    UISprite m_MoneyIcon = null;
    UISprite m_BG = null;
    UISprite m_SpecialBgNew = null;
    GameObject m_QualityEffect_Cheng;
    GameObject m_QualityEffect_Hong;
    GameObject m_QualityEffect_Jin;
    GameObject m_QualityEffect_Pink;
    GameObject m_QualityEffect_CaiLow;
    GameObject m_QualityEffect_CaiHigh;

    /// <summary>
    /// Child object names under m_QualitySprite; SetQualityEffect finds an existing effect by these
    /// names, so repeated calls reuse it instead of adding another copy.
    /// </summary>
    string m_QualityEffect_Cheng_Name;
    string m_QualityEffect_Hong_Name;
    string m_QualityEffect_Jin_Name;
    string m_QualityEffect_Pink_Name;
    string m_QualityEffect_CaiLow_Name;
    string m_QualityEffect_CaiHigh_Name;
    /// <summary>
    /// Binds widgets purely by list position, so the order of objects, labels, sprites and buttons
    /// in the attribute list must match these indexes; only the fourth sprite is optional, checked
    /// by Count.
    /// </summary>
    private void InitInspector()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowTables.Ordinary);
        AttributeList attrList = GetAttrList();
        List<GameObject> lstGameObj = attrList.m_lstGameObj;
        m_itemPrefab = lstGameObj[0];
        KeyBoardRoot = lstGameObj[1];
        m_Scrow = lstGameObj[4].GetComponent<UIScrollView>();
        m_itemRoot = lstGameObj[5];
        KeyBoardPrefab = lstGameObj[6];
        m_QualityEffect_Cheng = lstGameObj[7];
        m_QualityEffect_Hong = lstGameObj[8];
        m_QualityEffect_Jin = lstGameObj[9];
        m_QualityEffect_Pink = lstGameObj[10];
        m_QualityEffect_CaiLow = lstGameObj[11];
        m_QualityEffect_CaiHigh = lstGameObj[12];

        // The item icon is cloned from a prefab under m_itemRoot once here; later Init calls only
        // change what it shows.
        m_showItemGo = NGUITools.AddChild(m_itemRoot, m_itemPrefab);
        m_ShowItem = this.CheckAndAddComp<UIItemCtrl>(m_showItemGo, true, null);
        m_ShowItem.SetQualityEffect();
        m_ShowItem.SetItemTitle();

        List<UILabel> lstLabel = attrList.m_lstLabel;
        m_BuyNum = lstLabel[0];
        m_CostNum = lstLabel[1];
        m_Info = lstLabel[2];
        m_LevelLimit = lstLabel[3];
        m_ComName = lstLabel[4];
        m_itemTypeLabel = lstLabel[5];

        m_QualitySprite = attrList.m_lstSprite[0];
        m_MoneyIcon = attrList.m_lstSprite[1];
        m_BG = attrList.m_lstSprite[2];
        if (attrList.m_lstSprite.Count > 3)
        {
            m_SpecialBgNew = attrList.m_lstSprite[3];
        }

        // Buttons 1 to 5 are wired to minus, plus, open keyboard, confirm and max.
        List<UIButton> lstButton = attrList.m_lstUIButton;
        lstButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(SubNum)));
        lstButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(AddNum)));
        lstButton[3].onClick.Add(new EventDelegate(OnItemCountBtnClick));
        lstButton[4].onClick.Add(new EventDelegate(ConfirmBtnOnClick));
        lstButton[5].onClick.Add(new EventDelegate(MaxItemBtnOnClick));

        // The keyboard writes into m_BuyNum and starts hidden; OnItemCountBtnClick shows it, and
        // its value changes come back through Event_KeyBoardValueChange.
        GameObject GetKeyBorad = NGUITools.AddChild(KeyBoardRoot, KeyBoardPrefab);
        m_KeyBoard = this.CheckAndAddComp<TeamTargetKeyBoardUI>(GetKeyBorad, true, null);
        m_KeyBoard.Init(m_BuyNum, TeamTargetKeyBoardUI.NumType.CountNum);
        GetKeyBorad.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Each registration here has a matching removal in OnDisable with the same handler.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateShopValue, UpdateValue);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_KeyBoardValueChange, OnKeyBoardValueChange);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateShopValue, UpdateValue);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_KeyBoardValueChange, OnKeyBoardValueChange);
    }

    /// <summary>
    /// The effect names are assigned before InitInspector so they exist before any SetQualityEffect
    /// call. OnEnable is called directly so the handlers are registered from creation, and
    /// OnDestroy calls OnDisable to remove them.
    /// </summary>
    public override void Awake()
    {
        m_QualityEffect_Cheng_Name = "m_QualityEffect_Cheng_Name";
        m_QualityEffect_Hong_Name = "m_QualityEffect_Hong_Name";
        m_QualityEffect_Jin_Name = "m_QualityEffect_Jin_Name";
        m_QualityEffect_Pink_Name = "m_QualityEffect_Pink_Name";
        m_QualityEffect_CaiLow_Name = "m_QualityEffect_CaiLow_Name";
        m_QualityEffect_CaiHigh_Name = "m_QualityEffect_CaiHigh_Name";

        InitInspector();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    /// <summary>
    /// Runs every frame through the timer created in Awake.
    /// </summary>
    public override void Update()
    {
        CheckToClose();
    }

    /// <summary>
    /// Expects Awake to have run, since it writes to widgets bound there, and it reads TipsType
    /// from the item record without a null check. The count is reset to 1 through UpdateValue(1)
    /// each time, so a reopened popup never keeps the previous count.
    /// </summary>
    public void Init(BulkBuyType eType, int nShopId, int nPrice, int nItemId, int nMaxNum)
    {
        m_Type = eType;
        m_ShopId = nShopId;
        m_Price = nPrice;
        ShowItemId = nItemId;
        MAX_NUM = nMaxNum;
        // Only ZheKouShop and StarGrainShop change the currency icon; other types keep whatever
        // sprite is already set.
        switch (m_Type)
        {
            case BulkBuyType.ZheKouShop:
                m_MoneyIcon.spriteName = "gold_new_003";
                break;
            case BulkBuyType.StarGrainShop:
                m_MoneyIcon.spriteName = "xingwen";
                break;
        }
        FB_CommonItem rewardCommItem = FB_CommonItemProvider.Instance.GetDataById(ShowItemId);
        InitFireItem(rewardCommItem);
        InitComInfo(rewardCommItem);
        UpdateValue(1);
        m_itemTypeLabel.text = rewardCommItem.TipsType;
        // The SpringPanel is disabled so it does not move the scroll view while the clip offset
        // and position below put it back at its start.
        if (SpritePanel == null)
        {
            SpritePanel = m_Scrow.GetComponent<SpringPanel>();
        }

        if (SpritePanel != null)
        {
            SpritePanel.enabled = false;
        }
        m_Scrow.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 76);              //修改裁剪的偏移量
        m_Scrow.transform.localPosition = new Vector3(0, -5f, 0);

    }

    /// <summary>
    /// Name and description come from the record fetched by ShowItemId, while the name color uses
    /// the quality of the record passed in; Init passes the same record, so both agree.
    /// </summary>
    public void InitComInfo(FB_CommonItem rewardCommItem)
    {
        var select_item = FB_CommonItemProvider.Instance.GetDataById(ShowItemId);
        if (select_item == null)
        {
            return;
        }
        m_LevelLimit.text = StrDictionary.GetClientDictionaryString(1671031);
        m_ComName.text = select_item.Name.ToString();
        string color = Utils.GetItemNameColor(rewardCommItem.Quality);
        m_ComName.color = Utils.GetColorByString(color, false);

        UIManager.SetLabel(m_Info, GetPopItemSummaryContent(select_item));

        IsShowSpecialBgByQuality(select_item);
    }

    /// <summary>
    /// Swaps one NGUI color tag for another and turns both "#r" and a literal backslash-n into real
    /// line breaks, so table text renders in this popup's style.
    /// </summary>
    string GetPopItemSummaryContent(FB_CommonItem select_item)
    {
        return select_item.Tips.Replace("[43596b]", "[C4C4C4]").Replace("#r", "\n").Replace("\\n", "\n");
    }

    #region 更新显示item共性
    /// <summary>
    /// Handles Event_UpdateShopValue and also Init's reset. The null check skips the update until
    /// InitInspector has bound the labels that UpdateNum writes.
    /// </summary>
    public void UpdateValue(int Num)
    {
        if (m_BuyNum == null)
        {
            return;
        }
        m_Num = Num;
        UpdateNum();
    }
    #endregion

    #region 带道具的弹出框共性
    /// <summary>
    /// Builds a CItem holding only the item id, hides the get-path hint, and marks it bound for
    /// StarGrainShop; the quality background sprite name comes from that CItem.
    /// </summary>
    public void InitFireItem(FB_CommonItem rewardCommItem)
    {
        CItem item = new CItem();
        item.ItemShowGetPath = false;
        item.ItemId = ShowItemId;
        if (m_Type == BulkBuyType.StarGrainShop)
        {
            item.BindFlag = true;
        }
        m_ShowItem.ChangeItem(item, m_BitNum);
        m_ShowItem.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_ShowItem.m_ShowGetPath = false;

        m_QualitySprite.spriteName = item.GetTipQualityBg();

        SetQualityEffect(rewardCommItem);
    }

    /// <summary>
    /// For quality 5 and above it shows the optional extra background with a sprite name built from
    /// the quality, so quality 6 uses "tip_qualityNew_6"; lower qualities hide it.
    /// </summary>
    void IsShowSpecialBgByQuality(FB_CommonItem vCommonItem)
    {
        if (vCommonItem == null)
            return;
        if (m_SpecialBgNew == null)
            return;

        if (vCommonItem.Quality >= 5)
        {
            if (!m_SpecialBgNew.gameObject.activeSelf)
            {
                m_SpecialBgNew.gameObject.SetActive(true);
            }
            UIManager.SetSprite(m_SpecialBgNew, "tip_qualityNew_" + vCommonItem.Quality);
        }
        else
        {
            if (m_SpecialBgNew.gameObject.activeSelf)
            {
                m_SpecialBgNew.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Maps each quality from 4 to 9 to one effect prefab and adds it as a child of m_QualitySprite
    /// the first time, naming it so later calls just reactivate it; qualities below 4 or above 9
    /// add nothing.
    /// </summary>
    void SetQualityEffect(FB_CommonItem vCommonItem)
    {
        if (vCommonItem == null)
        {
            return;
        }

        if (m_QualitySprite == null)
        {
            return;
        }

        int intQuality = 0;
        intQuality = vCommonItem.Quality;

        if (intQuality < 4)
        {
            return;
        }

        Transform effectTf = null;

        if (intQuality == 4)
        {
            effectTf = m_QualitySprite.transform.Find(m_QualityEffect_Cheng_Name);

            if (effectTf != null)
            {
                effectTf.gameObject.SetActive(true);
                return;
            }

            effectTf = NGUITools.AddChild(m_QualitySprite.gameObject, m_QualityEffect_Cheng).transform;
            effectTf.name = m_QualityEffect_Cheng_Name;
            effectTf.gameObject.SetActive(true);

            return;
        }

        if (intQuality == 5)
        {
            effectTf = m_QualitySprite.transform.Find(m_QualityEffect_Hong_Name);

            if (effectTf != null)
            {
                effectTf.gameObject.SetActive(true);
                return;
            }

            effectTf = NGUITools.AddChild(m_QualitySprite.gameObject, m_QualityEffect_Hong).transform;
            effectTf.name = m_QualityEffect_Hong_Name;
            effectTf.gameObject.SetActive(true);

            return;
        }

        if (intQuality == 6)
        {
            effectTf = m_QualitySprite.transform.Find(m_QualityEffect_Jin_Name);

            if (effectTf != null)
            {
                effectTf.gameObject.SetActive(true);
                return;
            }

            effectTf = NGUITools.AddChild(m_QualitySprite.gameObject, m_QualityEffect_Jin).transform;
            effectTf.name = m_QualityEffect_Jin_Name;
            effectTf.gameObject.SetActive(true);

            return;
        }

        if (intQuality == 7)
        {
            effectTf = m_QualitySprite.transform.Find(m_QualityEffect_Pink_Name);

            if (effectTf != null)
            {
                effectTf.gameObject.SetActive(true);
                return;
            }

            effectTf = NGUITools.AddChild(m_QualitySprite.gameObject, m_QualityEffect_Pink).transform;
            effectTf.name = m_QualityEffect_Pink_Name;
            effectTf.gameObject.SetActive(true);

            return;
        }
        if (intQuality == 8)
        {
            effectTf = m_QualitySprite.transform.Find(m_QualityEffect_CaiLow_Name);

            if (effectTf != null)
            {
                effectTf.gameObject.SetActive(true);
                return;
            }

            effectTf = NGUITools.AddChild(m_QualitySprite.gameObject, m_QualityEffect_CaiLow).transform;
            effectTf.name = m_QualityEffect_CaiLow_Name;
            effectTf.gameObject.SetActive(true);

            return;
        }
        if (intQuality == 9)
        {
            effectTf = m_QualitySprite.transform.Find(m_QualityEffect_CaiHigh_Name);

            if (effectTf != null)
            {
                effectTf.gameObject.SetActive(true);
                return;
            }

            effectTf = NGUITools.AddChild(m_QualitySprite.gameObject, m_QualityEffect_CaiHigh).transform;
            effectTf.name = m_QualityEffect_CaiHigh_Name;
            effectTf.gameObject.SetActive(true);

            return;
        }
    }
    #endregion

    #region 输入框输入数字处理

    /// <summary>
    /// The keyboard's value is taken as is; the range limits come from SetMaxMinNum in
    /// OnItemCountBtnClick.
    /// </summary>
    public void OnKeyBoardValueChange(int value)
    {
        m_Num = value;
        UpdateNum();
    }
    #endregion

    #region 加减数量
    /// <summary>
    /// The click sound plays even when the count is already at MAX_NUM and cannot grow.
    /// </summary>
    public void AddNum()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        if (m_Num >= MAX_NUM)
        {
            return;
        }
        m_Num++;
        UpdateNum();
    }
    #endregion 

    #region 更新Num
    /// <summary>
    /// Colors the total with one tag when the balance covers price times count and another when it
    /// does not. Example: price 30 and count 4 give 120, so a balance of 100 takes the second tag.
    /// For types other than the two shops the balance stays 0.
    /// </summary>
    public void UpdateNum()
    {
        m_BuyNum.text = m_Num.ToString();
        int tempAmount = 0;
        switch (m_Type)
        {
            case BulkBuyType.ZheKouShop:
                tempAmount = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
                break;
            case BulkBuyType.StarGrainShop:
                tempAmount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_StarPower);
                break;
        }
        if (tempAmount >= m_Price * m_Num)
            m_CostNum.text = "[FBFFFFFF]" + (m_Price * m_Num).ToString();
        else
            m_CostNum.text = "[FF5D6BFF]" + (m_Price * m_Num).ToString();
    }
    #endregion 

    # region 减少数量
    /// <summary>
    /// Mirrors AddNum with a floor of 1 instead of a ceiling.
    /// </summary>
    public void SubNum()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        if (m_Num <= 1)
        {
            return;
        }
        m_Num--;
        UpdateNum();
    }
    # endregion
    #region 请求购买
    /// <summary>
    /// For ZheKouShop a short balance opens the recharge box and a full bag shows a tip, and both
    /// return with the popup still open. StarGrainShop sends its request without a balance check
    /// here. Every other path ends by closing the popup.
    /// </summary>
    public void ConfirmBtnOnClick()
    {
        if (m_Type == BulkBuyType.ZheKouShop)
        {
            if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < m_Price * m_Num)
            {
                UIManager.ShowUI(UIInfo.RechargeNowBox);
                return;
            }

            if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() > 0)
            {
                NetworkSystem.Instance.SendMessage(new CG_BuyZheKouShangDianItem_Ask()
                {
                    Id = m_ShopId,
                    Count = m_Num
                });
            }
            else
            {
                MessageTipManager.ShowTips(13050);
                return;
            }
        }
        else if (m_Type == BulkBuyType.StarGrainShop)
        {
            CG_TimeLimitActivity_Ask tmpData = new CG_TimeLimitActivity_Ask();
            tmpData.TimeLimitActivityId = 26;
            tmpData.ReqType = 5;
            tmpData.SelectIndex = m_ShopId;
            tmpData.BuyNum = m_Num;
            NetworkSystem.Instance.SendMessage(tmpData);
        }
        // Closing goes through CancelBtnOnClick, which also plays the click sound.
        CancelBtnOnClick();
    }
    #endregion 
    #region 输入输入框数值
    /// <summary>
    /// Opens the keyboard only when it is hidden, bounded to 1..MAX_NUM and starting from the
    /// current count.
    /// </summary>
    public void OnItemCountBtnClick()
    {
        if (!m_KeyBoard.gameObject.activeSelf)
        {
            m_KeyBoard.gameObject.SetActive(true);
            m_KeyBoard.SetMaxMinNum(1, MAX_NUM, m_Num);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        }
    }
    # endregion

    #region 全部移动
    /// <summary>
    /// Sets the count to as many units as the balance pays for, clamped to 1..MAX_NUM. Example:
    /// balance 250 at price 30 gives 8; balance 20 gives 0, raised to 1; balance 5000 gives 166,
    /// cut to MAX_NUM.
    /// </summary>
    void MaxItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        int tempAmount = 0;
        switch (m_Type)
        {
            case BulkBuyType.ZheKouShop:
                tempAmount = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
                break;
            case BulkBuyType.StarGrainShop:
                tempAmount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_StarPower);
                break;
        }
        int leftCount = tempAmount / m_Price;
        if (leftCount >= MAX_NUM)
        {
            m_Num = MAX_NUM;
        }
        else if (leftCount <= 0)
        {
            m_Num = 1;
        }
        else
        {
            m_Num = leftCount;
        }
        UpdateNum();
    }
    #endregion

    #region 取消
    public void CancelBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        UIManager.CloseUI(UIInfo.BulkBuyTipsUI);
    }
    #endregion

    /// <summary>
    /// On editor and standalone builds, a left press whose ray hits no collider on the background
    /// object closes the popup.
    /// </summary>
    void CheckToClose()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool isOtherSpace = true;
                Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit[] lstHit = Physics.RaycastAll(ray);
                for (int i = 0; i < lstHit.Length; i++)
                {
                    if (lstHit[i].collider.gameObject == m_BG.gameObject)
                    {
                        isOtherSpace = false;
                        break;
                    }
                }

                if (isOtherSpace)
                {
                    CancelBtnOnClick();
                }
            }
        }
        else
        {
            // On other platforms any touch in the Moved, Ended or Stationary phase keeps the popup
            // open. Touches in other phases are raycast, and they close the popup unless one of
            // them hits the background.
            if (Input.touchCount > 0)
            {
                bool isOtherSpace = true;
                for (int count = 0; count < Input.touchCount; count++)
                {
                    Touch touch = Input.GetTouch(count);
                    if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
                    {
                        isOtherSpace = false;
                        break;
                    }
                    Ray ray = UICamera.mainCamera.ScreenPointToRay(touch.position);
                    RaycastHit[] lstHit = Physics.RaycastAll(ray);
                    for (int i = 0; i < lstHit.Length; i++)
                    {
                        if (lstHit[i].collider.gameObject == m_BG.gameObject)
                        {
                            isOtherSpace = false;
                            break;
                        }
                    }

                    if (!isOtherSpace)
                    {
                        break;
                    }
                }

                if (isOtherSpace)
                {
                    CancelBtnOnClick();
                }
            }
        }
    }

}
