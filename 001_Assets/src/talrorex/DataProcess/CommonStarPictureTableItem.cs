/*
 * Shows one star picture in a chapter's detail panel and handles its lighten, redraw and challenge
 * button. Init stores the parent panel, the picture info and the player's CardGameData, then
 * UpdateControls rebuilds the card slots, owned-count label, property rows and star-power text
 * from that data. A button click picks a dialog kind from the lit state, whether the extra
 * properties are maxed and whether the required cards are owned. ShowCGCommonDlg then opens a
 * confirm box, hands a card shortage to the parent panel, or sends the request to the server at
 * once. Lighten, Redraw and UpdateExtraProperty refresh the entry again, and Init must run before
 * any of these or a click.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;

public class CommonStarPictureTableItem : ComponentBase
{
    /// <summary>
    /// Selects how ShowCGCommonDlg reacts: CHALLENGE asks for confirmation, CARD_SHORTAGE goes to
    /// the parent panel, and the two consume kinds send their request immediately.
    /// </summary>
    public enum eDlgType
    {
        CARD_BREAK,
        CARD_SHORTAGE,
        LIGHTEN_CONSUME,
        REDRAW_CONSUME,
        CHALLENGE
    }

    /// <summary>
    /// BeforeLightenedBar shows only the base attribute values; AfterLightenedBar also shows the
    /// rolled extra value and its percentage of the maximum.
    /// </summary>
    private enum eSetPropertyType
    {
        BeforeLightenedBar,
        AfterLightenedBar
    }

    // UI指向
    public GameObject m_sixCardContainer;       //魔法卡片容器
    public GameObject m_challengeIcon;          //挑战点燃图标
    public UILabel m_titleLabel;                //图鉴标题
    public UILabel m_starPowerLabel;            //增加标题
    public UILabel m_btnLabel;                  //按钮标题
    public GameObject m_normalBtn;              //按钮
    public GameObject m_starContainer;          //呼吸点容器
    public UILabel m_cardNumLabel;              //卡片数量信息
    public GameObject m_redPoint;               //红点标志
    public GameObject m_brightBg;               //激活背景
    public GameObject m_grayBg;                 //灰色背景
    //第一属性
    public UILabel m_propertyLabel_0;           //属性名称
    public UILabel m_normalPropLabel_0;         //对应属性基础值
    public UILabel m_extraPropLabel_0;          //对应属性额外值
    public UILabel m_extraPropPercentLabel_0;   //对应属性额外百分比值
    public GameObject m_effectPoint_0;          //重绘时的特效展示点
    //第二属性
    public UILabel m_propertyLabel_1;           //属性名称
    public UILabel m_normalPropLabel_1;         //对应属性基础值
    public UILabel m_extraPropLabel_1;          //对应属性额外值
    public UILabel m_extraPropPercentLabel_1;   //对应属性额外百分比值
    public GameObject m_effectPoint_1;          //重绘时的特效展示点

    // 数据缓存
    private List<ListCardInfo> m_allCardsInfo;  //打开dlg消费消耗的卡片列表
    private bool m_isNotLightenedYet;           //是否未点亮
    private ListStarPictureInfo m_lspi;         //单个星图信息
    private CardGameData m_cardGameData;        //玩家星图数据-这里面有红点、呼吸点数据
    private int m_currCardTypesOwned;           //当前拥有卡片种类数
    private int m_maxCarTypes;                  //最大卡片种类数
    private ChapterDetailInfoPanel m_parentPanel;       //父界面事务指向

    public override void Awake()
    {
        SetAttributes();
    }
    private void SetAttributes()
    {
        // Indices 0 to 20 of the attribute list map to the widgets in this exact order and index
        // 21 is the button, so the prefab's list order is part of this contract.
        AttributeList al = GetAttrList();
        m_sixCardContainer = al.m_lstGameObj[0];
        m_challengeIcon = al.m_lstGameObj[1];
        m_titleLabel = al.m_lstGameObj[2].GetComponent<UILabel>();
        m_starPowerLabel = al.m_lstGameObj[3].GetComponent<UILabel>();
        m_btnLabel = al.m_lstGameObj[4].GetComponent<UILabel>();
        m_normalBtn = al.m_lstGameObj[5];
        m_starContainer = al.m_lstGameObj[6];
        m_cardNumLabel = al.m_lstGameObj[7].GetComponent<UILabel>();
        m_redPoint = al.m_lstGameObj[8];
        m_brightBg = al.m_lstGameObj[9];
        m_grayBg = al.m_lstGameObj[10];
        m_propertyLabel_0 = al.m_lstGameObj[11].GetComponent<UILabel>();
        m_normalPropLabel_0 = al.m_lstGameObj[12].GetComponent<UILabel>();
        m_extraPropLabel_0 = al.m_lstGameObj[13].GetComponent<UILabel>();
        m_extraPropPercentLabel_0 = al.m_lstGameObj[14].GetComponent<UILabel>();
        m_effectPoint_0 = al.m_lstGameObj[15];
        m_propertyLabel_1 = al.m_lstGameObj[16].GetComponent<UILabel>();
        m_normalPropLabel_1 = al.m_lstGameObj[17].GetComponent<UILabel>();
        m_extraPropLabel_1 = al.m_lstGameObj[18].GetComponent<UILabel>();
        m_extraPropPercentLabel_1 = al.m_lstGameObj[19].GetComponent<UILabel>();
        m_effectPoint_1 = al.m_lstGameObj[20];

        //绑定按钮监听
        al.m_lstGameObj[21].GetComponent<UIButton>().onClick.Add(new EventDelegate(ButtonOnClick));
    }

    //激活与关闭遮罩, 同时改变按钮上字显示：点亮/挑战
    private void EnableMask(bool enable)
    {
        // This only swaps the button caption: UpdateControls passes true while the picture is
        // still unlit, which selects key 1667007, and false once it is lit, which selects 1667006.
        if (enable)
        {
            SetButtonName(StrDictionary.GetClientDictionaryString(1667007));
        }
        else
        {
            SetButtonName(StrDictionary.GetClientDictionaryString(1667006));
        }
    }
    private void EnableRedPoint(bool enable)
    {
        m_redPoint.gameObject.SetActive(enable);
    }

    //切换挑战与消耗图标
    public void EnableChallengeFlag(bool enable)
    {
        m_challengeIcon.SetActive(enable);
    }

    //获取当前拥有的卡片, 先点亮或重绘获取卡片
    public List<ListCardInfo> GetLightenOrRedrawCards()
    {
        // Each required card the player holds at least one of yields one entry, always with Count
        // 1. For example, with RequireNum 4 and copies only of the cards at positions 0 and 2, two
        // entries are returned.
        List<ListCardInfo> allCards = new List<ListCardInfo>();
        ListCardInfo cardInfo;
        int cardId;
        for (int index = 0; index < m_lspi.m_starPictureBase.RequireNum; index++)
        {
            cardId = m_lspi.m_starPictureBase.GetRequireIDList(index);
            if (m_cardGameData.GetCardCount(cardId) > 0)
            {
                cardInfo = new ListCardInfo();
                cardInfo.Id = cardId;
                cardInfo.Count = 1;
                allCards.Add(cardInfo);
            }
        }
        return allCards;
    }

    //获取当前拥有的卡片, 先点亮或重绘卡片不足
    public List<ListCardInfo> GetShortageCards()
    {
        // This is the complement of GetLightenOrRedrawCards: each required card with a count of 0
        // or less yields one entry with Count 1, so the two lists together cover the whole
        // required list.
        List<ListCardInfo> allCards = new List<ListCardInfo>();
        ListCardInfo cardInfo;
        int cardId;
        for (int index = 0; index < m_lspi.m_starPictureBase.RequireNum; index++)
        {
            cardId = m_lspi.m_starPictureBase.GetRequireIDList(index);
            if (m_cardGameData.GetCardCount(cardId) <= 0)
            {
                cardInfo = new ListCardInfo();
                cardInfo.Id = cardId;
                cardInfo.Count = 1;
                allCards.Add(cardInfo);
            }
        }
        return allCards;
    }

    //点击点亮按钮或再次点亮按钮
    public void ButtonOnClick()
    {
        eDlgType type;
        List<ListCardInfo> cardInfos = null;
        // An unlit picture can be lit if the cards allow it. Battle pictures route to a challenge
        // and others to a plain lighten, and either way the owned cards are collected.
        if (!m_cardGameData.IsLightened(m_lspi.m_starPictureId))
        {
            if (isCanLighten())
            {
                if (m_lspi.m_starPictureBase.IsBattle)
                {
                    type = eDlgType.CHALLENGE;
                }
                else
                {
                    type = eDlgType.LIGHTEN_CONSUME;
                }
                cardInfos = GetLightenOrRedrawCards();
            }
            else
            {
                type = eDlgType.CARD_SHORTAGE;
                cardInfos = GetShortageCards();
            }
        }
        else
        {
            //判断是否已达到上限
            int attr1propID = this.m_cardGameData.GetExtraProperty(m_lspi.m_starPictureId, 0);
            int attr2propID = this.m_cardGameData.GetExtraProperty(m_lspi.m_starPictureId, 1);
            // If either extra property has already reached its maximum (the second one counts only
            // for double-attribute pictures), a confirm box opens and only its OK path,
            // ContinueRedraw, continues. No dialog is shown directly on this click.
            if (attr1propID >= m_lspi.m_starPictureBase.Attribute1MaxValue ||
                (m_lspi.m_starPictureBase.IsDoubleAttr && attr2propID >= m_lspi.m_starPictureBase.Attribute2MaxValue))
            {
                string msg = StrDictionary.GetClientDictionaryString(11516);
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(11518),
                    msg, ContinueRedraw);
                return;
            }
            else
            {
                // With neither property at its maximum, a redraw proceeds when IsCanRedraw allows
                // it; otherwise the missing cards are reported.
                if (isCanRedraw())
                {
                    type = eDlgType.REDRAW_CONSUME;
                    cardInfos = GetLightenOrRedrawCards();
                }
                else
                {
                    type = eDlgType.CARD_SHORTAGE;
                    cardInfos = GetShortageCards();
                }
            }
        }
        ShowCGCommonDlg(type, cardInfos, m_lspi);
    }
    /// <summary>
    /// Repeats the redraw-or-shortage choice from ButtonOnClick without the maximum check, because
    /// the user has already confirmed continuing past a maxed property.
    /// </summary>
    private void ContinueRedraw()
    {
        eDlgType type;
        List<ListCardInfo> cardInfos = null;

        if (isCanRedraw())
        {
            type = eDlgType.REDRAW_CONSUME;
            cardInfos = GetLightenOrRedrawCards();
        }
        else
        {
            type = eDlgType.CARD_SHORTAGE;
            cardInfos = GetShortageCards();
        }

        ShowCGCommonDlg(type, cardInfos, m_lspi);
    }

    //点击取消关闭按钮
    public void CancleBtnOnClick()
    {
        // Hides this entry's own GameObject.
        gameObject.SetActive(false);
    }

    //打开dlg，传入信息，计算对应所需属性、确定dlg格式
    public void ShowCGCommonDlg(eDlgType type, List<ListCardInfo> cardInfos, ListStarPictureInfo lspi)
    {
        MessageBoxLogic.OnOKClick okClick = null;
        // Stores the card list passed in by the caller.
        m_allCardsInfo = cardInfos;

        #region dlg格式
        string title = StrDictionary.GetClientDictionaryString(11516);
        string msg = "";
        switch (type)
        {
            case eDlgType.CARD_SHORTAGE:
                msg = StrDictionary.GetClientDictionaryString(11517);
                break;
            case eDlgType.CHALLENGE:
                okClick = RequestChallenge;
                msg = StrDictionary.GetClientDictionaryString(11519);
                break;
            case eDlgType.LIGHTEN_CONSUME:
                okClick = RequestLighten;
                msg = StrDictionary.GetClientDictionaryString(11521);
                break;
            case eDlgType.REDRAW_CONSUME:
                okClick = RequestRedraw;
                msg = StrDictionary.GetClientDictionaryString(11520);
                break;
        }
        #endregion

        //当为挑战类型消息框时，不打开背包卡片判断，直接打开聊天vs
        if (type == eDlgType.CHALLENGE)
        {
            MessageBoxLogic.OpenOKCancelBox(msg, title, okClick);
        }
        //当卡片不足时，打开卡片个数消息框，点OK打开星图卡片获取提示
        else if (type == eDlgType.CARD_SHORTAGE)
        {
            // The shortage box is delegated to the parent panel together with the list of missing
            // cards.
            m_parentPanel.ShowCardShortageMsgBox(m_lspi, title, msg, cardInfos);
        }
        else
        {
            // Lighten and redraw are sent straight away with no confirm box, since okClick is
            // already bound in the switch above.
            if (okClick != null)
            {
                okClick();
            }
        }
    }

    //点击挑战按钮
    private void RequestChallenge()
    {
        // Challenge counts are indexed by starPictureId - 1, so picture ids are treated as
        // starting at 1. Once a picture has 3 or more challenges a tip is shown and no message is
        // sent.
        if (m_cardGameData.m_spChallengeCount[m_lspi.m_starPictureId - 1] >= 3)
        {
            MessageTipManager.ShowTips(11502);
            return;
        }

        Shark.CG_StarPicture_Challenge_Ask vMsg = new Shark.CG_StarPicture_Challenge_Ask();
        vMsg.starPictureId = m_lspi.m_starPictureId;
        Shark.NetworkSystem.Instance.SendMessage(vMsg);
    }

    //点击重绘按钮
    private void RequestRedraw()
    {
        Shark.CG_StarPicture_Redraw_Ask vMsg = new Shark.CG_StarPicture_Redraw_Ask();
        vMsg.starPictureId = m_lspi.m_starPictureId;
        Shark.NetworkSystem.Instance.SendMessage(vMsg);
    }

    //点击点亮按钮
    private void RequestLighten()
    {
        // Battle pictures take the same path as a challenge, with the same limit of 3 but read
        // through GetChallengeCount on the global player data. Non-battle pictures send a plain
        // lighten request.
        if (m_lspi.m_starPictureBase.IsBattle)
        {
            if (GameManager.gameManager.PlayerDataPool.CardGameData.GetChallengeCount(m_lspi.m_starPictureId) < 3)
            {
                Shark.CG_StarPicture_Challenge_Ask vMsgAsk = new Shark.CG_StarPicture_Challenge_Ask();
                vMsgAsk.starPictureId = m_lspi.m_starPictureId;
                Shark.NetworkSystem.Instance.SendMessage(vMsgAsk);
            }
            else
            {
                MessageTipManager.ShowTips(11502);
            }
        }
        else
        {
            Shark.CG_StarPicture_Lighten_Ask vMsg = new Shark.CG_StarPicture_Lighten_Ask();
            vMsg.starPictureId = m_lspi.m_starPictureId;
            Shark.NetworkSystem.Instance.SendMessage(vMsg);
        }
    }

    //设置按钮上的点亮/延长
    private void SetButtonName(string name) { m_btnLabel.text = name; }

    public void Lighten()
    {
        // Switches the entry to its lit look: the button shows the lit caption and the red point
        // is hidden.
        EnableMask(false);
        EnableRedPoint(false);
        ShowBottomContainer(true);
    }

    public void Redraw(Shark.GC_StarPicture_Redraw_Ret vMsg)
    {
        // Rebuilds the whole entry with the redraw flag, so the redraw effects play on the
        // property rows.
        UpdateControls(true);
    }

    private void UpdateStarPower(int min, int max)
    {
        // The label may have been hidden by UpdateControls while the picture was unlit, so it is
        // turned back on first.
        if (!m_starPowerLabel.gameObject.activeSelf)
        {
            m_starPowerLabel.gameObject.SetActive(true);
        }
        int attr1propID = this.m_cardGameData.GetExtraProperty(m_lspi.m_starPictureId, 0);
        int attr2propID = this.m_cardGameData.GetExtraProperty(m_lspi.m_starPictureId, 1);
        // The fully-maxed state here needs attribute 1 at its maximum, and for double-attribute
        // pictures attribute 2 as well. In that state the action button is hidden and only the
        // maxed text is shown.
        if ((!m_lspi.m_starPictureBase.IsDoubleAttr && attr1propID >= m_lspi.m_starPictureBase.Attribute1MaxValue) ||
            (m_lspi.m_starPictureBase.IsDoubleAttr && attr1propID >= m_lspi.m_starPictureBase.Attribute1MaxValue &&
            attr2propID >= m_lspi.m_starPictureBase.Attribute2MaxValue))
        {
            ShowNormalBtn(false);
            m_starPowerLabel.text = StrDictionary.GetClientDictionaryString(11534);
            return;
        }

        // The caller passes the current star power as min and PowerMax as max. With power 30 and
        // max 100, 70 is formatted into text 11524. Equal values use text 11525, and a min above
        // max shows max itself.
        if (min == max)
        {
            m_starPowerLabel.text = StrDictionary.GetClientDictionaryString(11525);
        }
        else
        {
            int value = 0;
            if (min > max)
            {
                value = max;
            }
            else
            {
                value = max - min;
            }
            m_starPowerLabel.text = StrDictionary.GetClientDictionaryString(11524, value);
        }
    }
    private void ShowNormalBtn(bool isShowNormal)
    {
        m_normalBtn.SetActive(isShowNormal);
    }
    /// <summary>
    /// 每张条目初始化
    /// </summary>
    /// <param name="lspi"></param>   单条星图数据
    public void Init(ChapterDetailInfoPanel parentPanel, ListStarPictureInfo lspi)
    {
        // The card data is read from the global player data pool, so every later query reflects
        // the player's current cards.
        m_cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
        m_parentPanel = parentPanel;
        m_lspi = lspi;
        // Clears any redraw effects created under this group name before the entry is rebuilt.
        EffectManager.Instance.RemoveByGroupName("BG_UI_kapai_chonghui_01");
        // Restores the action button, which UpdateStarPower hides once the picture is fully maxed.
        ShowNormalBtn(true);
        m_isNotLightenedYet = !m_cardGameData.IsLightened(m_lspi.m_starPictureId);
        // The breathing effect and red point start off. UpdateControls turns the effect back on
        // for redrawn pictures, and UpdateCardCount may turn the red point on again.
        ShutDownBreathingEffect();
        EnableRedPoint(false);
        UpdateControls(false);
    }

    public void UpdateExtraProperty(Shark.GC_StarPicture_Redraw_Ret vMsg)
    {
        // Refreshes the breathing effect and the extra-value row from m_cardGameData.
        UpdateBreathEffect();
        SetPropertyBarValues(eSetPropertyType.AfterLightenedBar, m_lspi);
    }

    private void UpdateBreathEffect()
    {
        int attr1ExtraValue = m_cardGameData.GetExtraProperty(m_lspi.m_starPictureId, 0);
        int attr2ExtraValue = m_cardGameData.GetExtraProperty(m_lspi.m_starPictureId, 1);
        // Gold shows both star children once either extra property has reached its maximum (the
        // second counts only for double-attribute pictures). White shows only child "0".
        if (attr1ExtraValue >= m_lspi.m_starPictureBase.Attribute1MaxValue ||
            ((m_lspi.m_starPictureBase.IsDoubleAttr) && attr2ExtraValue >= m_lspi.m_starPictureBase.Attribute2MaxValue))
        {
            ShowGoldenBreathingEffect();
        }
        else
        {
            ShowWhiteBreathingEffect();
        }
    }

    private void UpdateControls(bool bRedrawUpdate)
    {
        // Card slots and counts are refreshed before the null check because UpdateCardCount has
        // its own guard on m_lspi.
        UpdateCardCount();
        if (m_lspi == null)
            return;

        // 当前属性条件-------------------------------------------------------------
        ShowBottomContainer(m_cardGameData.IsLightened(m_lspi.m_starPictureId));
        EnableMask(!m_cardGameData.IsLightened(m_lspi.m_starPictureId));
        EnableChallengeFlag(m_lspi.m_starPictureBase.IsBattle);

        // Extra values and the breathing effect appear only after a redraw. A lit picture that has
        // not been redrawn shows base values only, and star power is shown only for lit pictures.
        if (m_cardGameData.IsLightened(m_lspi.m_starPictureId))
        {
            // POWER 强化等级条件
            if (m_cardGameData.IsRedrawed(m_lspi.m_starPictureId))
            {
                // 当前属性条件
                UpdateBreathEffect();
                SetPropertyBarValues(eSetPropertyType.AfterLightenedBar, m_lspi);
            }
            else
            {
                SetPropertyBarValues(eSetPropertyType.BeforeLightenedBar, m_lspi);
            }
            UpdateStarPower(m_cardGameData.GetStarPower(m_lspi.m_starPictureId), m_lspi.m_starPictureBase.PowerMax);
        }
        else
        {
            // 当未点亮的时候，有caption信息
            SetPropertyBarValues(eSetPropertyType.BeforeLightenedBar, m_lspi);
            m_starPowerLabel.gameObject.SetActive(false);
        }

        // On a redraw the effect plays on the first property row, and on the second row only when
        // that row is shown for a double-attribute picture. The group name lets Init remove these
        // effects later.
        if (bRedrawUpdate)
        {
            EffectManager.Instance.CreateEffect("UIEffect/BG_UI_kapai_chonghui_01", m_effectPoint_0, 0, "BG_UI_kapai_chonghui_01", 3000);

            if (m_lspi.m_starPictureBase.IsDoubleAttr)
            {
                EffectManager.Instance.CreateEffect("UIEffect/BG_UI_kapai_chonghui_01", m_effectPoint_1, 0, "BG_UI_kapai_chonghui_01", 3000);
            }
        }
    }

    //当前属性是否可以预绘
    private bool isCanLighten()
    {
        // Both checks are delegated to the picture info, which decides from the player's cards.
        return m_lspi.IsCanLighten();
    }

    //当前属性是否可以重绘
    public bool isCanRedraw()
    {
        return m_lspi.IsCanRedraw();
    }

    //点亮或重绘完成，根据后端数据，设置属性条
    private void SetPropertyBarValues(eSetPropertyType type, ListStarPictureInfo lspi)
    {
        // The base value row is always filled. The extra value and percentage appear only for
        // AfterLightenedBar and are hidden otherwise.
        m_propertyLabel_0.text = CardGameData.GetPropertyNameById(lspi.m_starPictureBase.Attribute1ID);
        StringBuilder builder = new StringBuilder();
        builder.Append("+").Append(UIManager.GetAttrValueTxt(lspi.m_starPictureBase.Attribute1Value, (EPropertyType)lspi.m_starPictureBase.Attribute1ID, 0));
        m_normalPropLabel_0.text = builder.ToString();
        if (type == eSetPropertyType.AfterLightenedBar)
        {
            m_extraPropLabel_0.gameObject.SetActive(true);
            m_extraPropPercentLabel_0.gameObject.SetActive(true);
            int extraValue0 = m_cardGameData.GetExtraProperty(lspi.m_starPictureId, 0);
            builder.Remove(0, builder.Length);
            builder.Append("+").Append(UIManager.GetAttrValueTxt(extraValue0, (EPropertyType)lspi.m_starPictureBase.Attribute1ID, 0));
            m_extraPropLabel_0.text = builder.ToString();

            {
                // The percentage is truncated, not rounded: an extra value of 37 with a maximum of
                // 120 gives 0.308, shown as "(30%)". When both are 0 the division gives NaN, which
                // is shown as 0%.
                float extraDecimal0 = (float)extraValue0 / (float)lspi.m_starPictureBase.Attribute1MaxValue;
                if (float.IsNaN(extraDecimal0)) { extraDecimal0 = 0; }
                builder.Remove(0, builder.Length);
                builder.Append("(").Append((int)(extraDecimal0 * 100)).Append("%)");
                m_extraPropPercentLabel_0.text = builder.ToString();
            }
        }
        else
        {
            m_extraPropLabel_0.gameObject.SetActive(false);
            m_extraPropPercentLabel_0.gameObject.SetActive(false);
        }

        // The second attribute row is visible only for double-attribute pictures and mirrors the
        // first row's before/after handling.
        m_propertyLabel_1.gameObject.SetActive(lspi.m_starPictureBase.IsDoubleAttr);
        if (lspi.m_starPictureBase.IsDoubleAttr)
        {
            m_propertyLabel_1.text = CardGameData.GetPropertyNameById(lspi.m_starPictureBase.Attribute2ID);
            builder.Remove(0, builder.Length);
            builder.Append("+").Append(UIManager.GetAttrValueTxt(lspi.m_starPictureBase.Attribute2Value, (EPropertyType)lspi.m_starPictureBase.Attribute2ID, 0));
            m_normalPropLabel_1.text = builder.ToString();
            if (type == eSetPropertyType.AfterLightenedBar)
            {
                m_extraPropLabel_1.gameObject.SetActive(true);
                m_extraPropPercentLabel_1.gameObject.SetActive(true);
                int extraValue1 = m_cardGameData.GetExtraProperty(lspi.m_starPictureId, 1);
                builder.Remove(0, builder.Length);
                builder.Append("+").Append(UIManager.GetAttrValueTxt(extraValue1, (EPropertyType)lspi.m_starPictureBase.Attribute2ID, 0));
                m_extraPropLabel_1.text = builder.ToString();
                {
                    float extraDecimal1 = (float)extraValue1 / (float)lspi.m_starPictureBase.Attribute2MaxValue;
                    if (float.IsNaN(extraDecimal1)) { extraDecimal1 = 0; }
                    builder.Remove(0, builder.Length);
                    builder.Append("(").Append((int)(extraDecimal1 * 100)).Append("%)");
                    m_extraPropPercentLabel_1.text = builder.ToString();
                }
            }
            else
            {
                m_extraPropLabel_1.gameObject.SetActive(false);
                m_extraPropPercentLabel_1.gameObject.SetActive(false);
            }
        }

        builder = null;
    }

    //点亮或未点亮时，下半部分播/不播呼吸层
    public void ShowBottomContainer(bool isLightened)
    {
    }
    //设置卡片个数显示以及拥有卡片时属性值的更新
    public void UpdateCardCount()
    {
        if (m_lspi == null)
            return;

        // The title text and its quality colour are taken from the picture's base data.
        m_titleLabel.text = m_lspi.m_name;
        UIManager.Set1stLevelUILabelColorByQuality(m_titleLabel, m_lspi.m_starPictureBase.Quality);

        m_maxCarTypes = m_lspi.GetMaxCardTypes();
        m_currCardTypesOwned = m_lspi.GetOwenedCardTypes();

        if (m_lspi.m_starPictureBase != null)
        {
            // Slots are child objects named "0", "1", … under the card container. Slots at or
            // beyond RequireNum are hidden, so only required cards are shown.
            for (int i = 0; i < m_lspi.m_starPictureBase.RequireIDListLength; i++)
            {
                GameObject cardObj = m_sixCardContainer.transform.Find(i.ToString()).gameObject;
                if (cardObj == null)
                    continue;

                // Assigning rather than adding the handler means repeated refreshes do not stack
                // click callbacks.
                UIEventListener.Get(cardObj).onClick = CardIconOnClick;
                bool isKnownCard = (i < m_lspi.m_starPictureBase.RequireNum);
                cardObj.SetActive(isKnownCard);

                GameObject noCard = cardObj.transform.Find("NoCard").gameObject;
                if (noCard != null)
                {
                    noCard.SetActive(!isKnownCard);
                }

                GameObject hasCard = cardObj.transform.Find("HasCard").gameObject;
                if (hasCard != null)
                {
                    hasCard.SetActive(isKnownCard);
                }

                if (isKnownCard)
                {
                    // A required card the player holds none of gets its mask shown over the icon.
                    bool hasCount = (m_cardGameData.GetCardCount(m_lspi.m_starPictureBase.GetRequireIDList(i)) > 0);

                    if (hasCard != null)
                    {
                        GameObject maskObj = hasCard.transform.Find("Mask").gameObject;
                        if (maskObj != null)
                        {
                            maskObj.SetActive(!hasCount);
                        }

                        // Frame and icon come from the card's base data; when no data exists for
                        // the id, the slot keeps its previous sprites.
                        FB_CardBase cardData = FB_CardBaseProvider.Instance.GetDataById(m_lspi.m_starPictureBase.GetRequireIDList(i));
                        if (cardData != null)
                        {
                            UISprite frame = hasCard.transform.Find("QualityFrame").GetComponent<UISprite>();
                            UISprite icon = hasCard.transform.Find("Icon").GetComponent<UISprite>();

                            UIManager.SetItemQualityIcon(frame, cardData.Quality);
                            UIManager.SetSprite(icon, cardData.CardIcon);
                        }
                    }
                }
            }
        }

        StringBuilder sb = new StringBuilder();
        // Shows owned card types over required types, for example "3/6". The colour switches to
        // the enough style once owned reaches the maximum.
        sb.Append(m_currCardTypesOwned).Append("/").Append(m_maxCarTypes);
        m_cardNumLabel.text = sb.ToString();
        sb = null;

        //文字换色，当拥有卡片种类数大于等于该星图卡片种类数时为绿色
        UIManager.SetLabelColorByEnough(m_cardNumLabel, (m_currCardTypesOwned >= m_maxCarTypes));

        // Unlit pictures light the red point and bright background when they can be lit. Lit
        // pictures use redraw availability for the background only and leave the red point as it
        // is.
        if (!m_cardGameData.IsLightened(m_lspi.m_starPictureId))
        {// 点亮
            EnableRedPoint(isCanLighten());
            ShowBrightBg(isCanLighten());
        }
        else
        {//重绘
            ShowBrightBg(isCanRedraw());
        }
    }

    private void CardIconOnClick(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        // The slot's GameObject name is parsed as the index into the required id list, so slot
        // names must stay numeric.
        int index = int.Parse(vGo.name);
        m_parentPanel.ShowCardTipsPanel(this.m_lspi.m_starPictureBase.GetRequireIDList(index));
    }

    //激活背景和灰色背景
    private void ShowBrightBg(bool isBright)
    {
        // Exactly one of the two backgrounds is active at a time.
        m_brightBg.SetActive(isBright);
        m_grayBg.SetActive(!isBright);
    }

    //获得父界面指针
    public ChapterDetailInfoPanel GetParentPanel()
    {
        return m_parentPanel;
    }

    public ListStarPictureInfo GetCurrentListStarPictureInfo()
    {
        return m_lspi;
    }

    public void ShowGoldenBreathingEffect()
    {
        m_starContainer.SetActive(true);

        // Gold shows both star children "0" and "1" inside the container.
        m_starContainer.transform.Find("0").gameObject.SetActive(true);
        m_starContainer.transform.Find("1").gameObject.SetActive(true);
    }

    public void ShowWhiteBreathingEffect()
    {
        m_starContainer.SetActive(true);

        // White shows only star child "0" and hides child "1".
        m_starContainer.transform.Find("0").gameObject.SetActive(true);
        m_starContainer.transform.Find("1").gameObject.SetActive(false);
    }

    private void ShutDownBreathingEffect()
    {
        // Hiding the container hides both star children regardless of their own state.
        m_starContainer.SetActive(false);
    }
}
