/*
 * Drives one card slot in the card list. Init fills the name, quality frame, fragment count and
 * progress bar, combat value, 3D model, not-owned mask and red point from the player's card data
 * and the card tables, while InitForJiBan fills a reduced layout for bond tables. SetAttributes
 * binds the widgets once in Awake. The item then listens for card update events and redraws itself
 * through whichever of the two setup paths ran last. Empty slots use InitNullItem(true), which
 * hides every child, and a click opens another UI whose callback announces this card's id.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;

/// <summary>
/// 卡牌的item，这个item不是功能性的item，是作为卡牌的界面问题查看的
/// </summary>
public class CardItem : ComponentBase
{
    // 卡片模型
    private UIModel m_cardModel;
    // 碎片覆盖
    private GameObject m_notOwnedIcon;
    // 图鉴页卡牌升级红点
    private GameObject m_redPoint;
    // 碎片进度条
    private GameObject m_countBar;
    // 满级文本
    private GameObject m_maxLvlObj;
    // 战力值
    private UILabel m_combatLabel;
    // 进度条
    private UISlider m_progressBarSp;
    // 卡片的id
    private int m_cardId;
    /// <summary>
    /// Player card state that every query here goes through; it is fetched in Awake, so no setup
    /// method works before Awake has run.
    /// </summary>
    private CardGameData m_cardGameData;
    /// <summary>
    /// Chooses the refresh path in UpdateCardInfo; Init never clears it, so once InitForJiBan has
    /// run on this item, later refreshes keep the bond layout.
    /// </summary>
    private bool isJiBanItem = false;
    //当前item的品质
    private int m_jiBanQualityLvl;
    /// <summary>
    /// m_jiBanQualityLvl and this id are stored so UpdateCardInfo can replay InitForJiBan with the
    /// same arguments; the id is also sent with the bond table event.
    /// </summary>
    private int m_jiBanId;

    public override void Awake()
    {
        m_cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;

        // Widgets are bound before the update event is registered, so a refresh never reaches an
        // item whose widget fields are still null.
        SetAttributes();

        // Registration is done by calling OnEnable directly; OnDestroy likewise unregisters
        // through OnDisable, keeping the pair symmetric.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_CardItemInfoUpdate, UpdateCardInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_CardItemInfoUpdate, UpdateCardInfo);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void SetAttributes()
    {
        AttributeList attr = GetAttrList();
        // Attribute slots are positional: 0 model, 1 not-owned mask, 2 red point, 3 count bar
        // (which also carries the slider), and an optional 4 for the max-level text.
        m_cardModel = CheckAndAddComp<UIModel>(attr.m_lstGameObj[0]);
        m_notOwnedIcon = attr.m_lstGameObj[1];
        m_redPoint = attr.m_lstGameObj[2];
        m_countBar = attr.m_lstGameObj[3];
        // With only four objects m_maxLvlObj stays null, and SetCardLabelCount skips it.
        if (attr.m_lstGameObj.Count >= 5)
        {
            m_maxLvlObj = attr.m_lstGameObj[4];
        }
        m_combatLabel = attr.m_lstLabel[0];
        m_progressBarSp = attr.m_lstGameObj[3].GetComponent<UISlider>();

        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(CardBtnOnClick));
    }

    /// <summary>
    /// 初始化卡片item界面
    /// </summary>
    /// <param name="cardId">卡片的id</param>
    public void Init(int cardId)
    {
        // 先设置显示
        InitNullItem(false);

        // 设置基础信息
        m_cardId = cardId;
        // m_cardId must be assigned before this call because SetCardLabelCount looks the card up
        // by the field, not by its argument.
        SetCardLabelCount(m_cardGameData.GetCardCount(cardId));

        // 设置卡片信息
        FB_ChapterCardBase cardInfo = FB_ChapterCardBaseProvider.Instance.GetDataById(cardId);
        // 卡片信息获取失败
        if (cardInfo == null)
        {
            // Returning here leaves the name, frame, mask, combat value and model of any earlier
            // card in place, though the count text was already updated.
            return;
        }

        // 设置卡牌名
        SetCardLabelName(cardInfo.CardName);
        // 设置边框颜色
        SetQualityFrame(m_cardGameData.GetCardQuality(cardId));
        // 设置遮罩
        ShowNoneCountCardMask(m_cardGameData.GetCardLevel(cardId) == 0);

        // 设置战力数值
        if (m_cardGameData.GetCardLevel(cardId) > 0)
        {
            // The combat label is visible only for owned cards (level above zero); ShowCombatLabel
            // still recomputes the text either way.
            ShowCombatLabel(true);
        }
        else
        {
            ShowCombatLabel(false);
        }

        // 设置角色
        FB_CharModel charModelInfo = FB_CharModelProvider.Instance.GetDataById(cardInfo.UIModelID);
        if (charModelInfo != null)
        {
            m_cardModel.gameObject.name = cardInfo.UIModelID.ToString();
            m_cardModel.ShowUIModel(charModelInfo.ResPath, cardInfo.UIModelID, -1, true);
        }

        // 设置红点信息
        SetRedPoint();
    }

    /// <summary>
    /// 实例化空卡牌
    /// </summary>
    /// <param name="isNull"></param>
    public void InitNullItem(bool isNull, int index = 0)
    {
        // With isNull true, every child is hidden and the box collider disabled so the empty slot
        // ignores clicks. Otherwise every child except the one named WholeMask is shown, and
        // WholeMask keeps its state. The collider is only touched inside the loop, so an item with
        // no children keeps its collider state.
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform trans = transform.GetChild(i);
            if (isNull == true)
            {
                trans.gameObject.SetActive(false);
                gameObject.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                if (trans.gameObject.name != "WholeMask")
                {
                    trans.gameObject.SetActive(true);
                }
                gameObject.GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    // 更新item信息
    public void UpdateCardInfo(int cardId)
    {
        // Events carry a card id; items holding a different card ignore them.
        if (m_cardId == cardId)
        {
            if (isJiBanItem == true)
            {
                InitForJiBan(cardId, m_jiBanQualityLvl, m_jiBanId);
            }
            else
            {
                Init(m_cardId);
            }
        }
    }

    /// <summary>
    /// Unlike Init, this does not call InitNullItem and sets neither the count text nor the red
    /// point. It hides the count bar and combat label, shows a quality tag, and then fires the bond
    /// table event with m_jiBanId so the matching table can update its buttons.
    /// </summary>
    public void InitForJiBan(int cardId, int qualityLevel, int jiBanId)
    {
        m_cardId = cardId;
        isJiBanItem = true;
        m_jiBanQualityLvl = qualityLevel;
        m_jiBanId = jiBanId;

        // 设置卡片信息
        FB_ChapterCardBase cardInfo = FB_ChapterCardBaseProvider.Instance.GetDataById(cardId);
        // 卡片信息获取失败
        if (cardInfo == null)
        {
            return;
        }

        // 设置卡牌名
        SetCardLabelName(cardInfo.CardName);
        // 设置边框颜色
        SetQualityFrame(m_cardGameData.GetCardQuality(cardId));

        // 设置角色
        FB_CharModel charModelInfo = FB_CharModelProvider.Instance.GetDataById(cardInfo.UIModelID);
        if (charModelInfo != null)
        {
            m_cardModel.gameObject.name = cardInfo.UIModelID.ToString();
            m_cardModel.ShowUIModel(charModelInfo.ResPath, cardInfo.UIModelID, -1, false);
        }

        // 隐藏战力
        transform.Find("CountBar").gameObject.SetActive(false);
        m_combatLabel.gameObject.SetActive(false);
        // 设置遮盖
        ShowNoneCountCardMask(m_cardGameData.GetCardLevel(cardId) == 0);



        // The tag uses InitQuality from the card table, while the frame above uses the player's
        // current quality.
        SetQualityTag(cardId);



        //找到自己对应的羁绊界面表格，设置其对应的按钮等
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJiBanTableItemBtn, m_jiBanId);

    }

    // 设置红点信息
    public void SetRedPoint()
    {
        // The red point is shown exactly when IsCanActive reports true for the stored card.
        bool isCanActive = m_cardGameData.IsCanActive(m_cardId);
        m_redPoint.SetActive(isCanActive);
    }

    // 设置品质标签
    public void SetQualityTag(int cardId)
    {
        FB_ChapterCardBase cardInfo = FB_ChapterCardBaseProvider.Instance.GetDataById(cardId);

        // 卡片信息获取失败
        if (cardInfo == null)
        {
            return;
        }

        int quality = cardInfo.InitQuality;

        // The initial quality value is used directly as an index into the sprite name array.
        transform.Find("QualitySp").GetComponent<UISprite>().spriteName = CardGameData.m_qualityLevelResName[quality];
    }

    // 设置碎片数量
    public void SetCardLabelCount(int value)
    {
        int score = 0;
        bool isMaxLvl = false;
        FB_ChapterCardBase cardInfo = FB_ChapterCardBaseProvider.Instance.GetDataById(m_cardId);
        if (cardInfo == null)
        {
            return;
        }

        string labelValue;
        float barValue;

        // For an owned card the target is this level's LevelUpNeedCount; for an unowned card
        // (level 0) it is the card table's ActiveNeedCount.
        if (m_cardGameData.GetCardLevel(m_cardId) > 0)
        {
            // Level-up rows are keyed by the card id modulo 120000000, times 100, plus level minus
            // one: card 120000005 at level 3 gives 5*100+2 = 502.
            int index = ((m_cardId % 120000000) * 100) + (m_cardGameData.GetCardLevel(m_cardId) - 1);
            FB_ChapterCardLevelUp lvlUpInfo = FB_ChapterCardLevelUpProvider.Instance.GetDataById(index);
            if (lvlUpInfo == null)
            {
                return;
            }

            FB_ChapterCardLevelUp nextLvlUpInfo = FB_ChapterCardLevelUpProvider.Instance.GetDataById(index + 1);

            // The card counts as max level when row index+1 is missing or belongs to another
            // CardID, e.g. row 503 absent or holding a different card.
            if (nextLvlUpInfo == null)
            {
                isMaxLvl = true;
            }
            else if (nextLvlUpInfo.CardID != lvlUpInfo.CardID)
            {
                isMaxLvl = true;
            }

            score = lvlUpInfo.LevelUpNeedCount;
        }
        else
        {
            score = cardInfo.ActiveNeedCount;
        }

        StringBuilder sb = MyStrBuilder.Get();
        sb.Append(value);
        sb.Append("/");
        sb.Append(score);

        labelValue = sb.ToString();

        MyStrBuilder.Recycle(sb);

        // The text shows the raw count, so 15 fragments against a target of 10 reads 15/10.
        transform.Find("CountBar").GetComponent<UILabel>().text = labelValue;

        // Only the bar is clamped: 15 against 10 fills it to 1.0, while 4 against 10 gives 0.4.
        if (value > score)
        {
            value = score;
        }
        barValue = (float)value / score;

        m_progressBarSp.value = barValue;
        if (m_maxLvlObj != null)
        {
            m_maxLvlObj.SetActive(isMaxLvl);
        }
        // At max level the count bar is hidden and, when present, the max-level text is shown
        // instead.
        m_countBar.SetActive(!isMaxLvl);
    }

    // 设置卡牌名
    private void SetCardLabelName(string value)
    {
        //卡片名称，显示主角+"+等级"
        var tmpLabel = transform.Find("NameLabel").GetComponent<UILabel>();
        // Level 0 shows the bare name; level n appends a plus sign and n-1, so level 3 reads
        // Name+2.
        int curLevel = m_cardGameData.GetCardLevel(m_cardId);
        if (curLevel == 0)
            tmpLabel.text = value;
        else
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(value);
            sb.Append("+");
            sb.Append(curLevel - 1);
            var cardName = sb.ToString();
            MyStrBuilder.Recycle(sb);
            tmpLabel.text = cardName;
        }
        // The label colour follows the player's current quality for this card.
        UIManager.SetCardUILabelColorByQuality(tmpLabel, (int)m_cardGameData.GetCardQuality(m_cardId));
    }

    // 设置碎片遮罩
    public void ShowNoneCountCardMask(bool isShow)
    {
        m_notOwnedIcon.SetActive(isShow);
    }

    /// <summary>
    /// 根据品质对卡片是否显示品质锁
    /// </summary>
    /// <param name="m_lvl"></param>
    /// <param name="needLvl"></param>
    public void ShowNoneAchieveCardQualityMask(int m_lvl, int needLvl)
    {
        // The mask is shown when m_lvl - 1 is below needLvl: m_lvl 3 with needLvl 2 gives 2 < 2,
        // so it is hidden; m_lvl 2 gives 1 < 2, so it is shown.
        m_notOwnedIcon.SetActive(m_lvl - 1 < needLvl);
    }

    // 设置战斗力信息
    public void ShowCombatLabel(bool isShow)
    {
        List<int> listAttr = new List<int>();
        List<long> listValue = new List<long>();
        int curLevel = 0;
        int index = 0;
        curLevel = m_cardGameData.GetCardLevel(m_cardId);
        if (curLevel > 0)
        {
            index = ((m_cardId % 120000000) * 100) + (curLevel - 1);
            FB_ChapterCardLevelUp lvlUpInfo = FB_ChapterCardLevelUpProvider.Instance.GetDataById(index);
            if (lvlUpInfo == null)
            {
                // A missing level-up row logs an error and returns, leaving the label's previous
                // text and visibility unchanged.
                LogModule.ErrorLog("ChapterCardLevelUp表漏配，id: " + index);
                return;
            }

            // Entries of the same attribute type are merged by summing their values in first-seen
            // order, so listAttr and listValue stay parallel.
            for (int i = 0; i < lvlUpInfo.AttrTypeListLength; i++)
            {
                if (listAttr.Contains(lvlUpInfo.GetAttrTypeList(i)))
                {
                    for (int j = 0; j < listAttr.Count; j++)
                    {
                        if (listAttr[j] == lvlUpInfo.GetAttrTypeList(i))
                        {
                            listValue[j] += (long)lvlUpInfo.GetAttrValueList(i);
                            break;
                        }
                    }
                }
                else
                {
                    listAttr.Add(lvlUpInfo.GetAttrTypeList(i));
                    listValue.Add(lvlUpInfo.GetAttrValueList(i));
                }
            }
        }

        // Each merged attribute adds its value times the power table's Ratio, truncated to int per
        // attribute; types without a ratio row add nothing. E.g. values 100 and 50 of one type
        // merge to 150, and a Ratio of 0.5 adds 75. An unowned card yields 0.
        int combat = 0;
        for (int i = 0; i < listAttr.Count; i++)
        {
            FB_AttrPowerBase attrInfo = FB_AttrPowerBaseProvider.Instance.GetDataById(listAttr[i]);
            if (attrInfo != null)
            {
                combat += (int)(listValue[i] * attrInfo.Ratio);
            }
        }

        m_combatLabel.text = combat.ToString();
        // The text is always written; isShow only controls visibility.
        m_combatLabel.gameObject.SetActive(isShow);
    }

    // 设置卡片边框品质颜色
    public void SetQualityFrame(CardGameData.eCardQuanlity quality)
    {
        // The quality enum value is used directly as an index into the frame sprite names.
        transform.Find("QuanlityFrame").GetComponent<UISprite>().spriteName = CardGameData.m_cardItemQualityResName[(int)quality];
    }

    // 打开卡片训练界面
    public void SendInfo(bool bSucc, object[] param)
    {
        // Callback from ShowUI; it fires the train-info event with this card's id whatever bSucc
        // is.
        CEventManager.Instance.FireEvent(EEventType.Event_InitCardTrainInfo, m_cardId);
    }

    // 点击函数
    public void CardBtnOnClick()
    {
        // Plays sound effect 22003 and opens UI 487; that UI's callback, SendInfo, then announces
        // this card's id.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        UIManager.ShowUI(487, SendInfo);
    }
}
