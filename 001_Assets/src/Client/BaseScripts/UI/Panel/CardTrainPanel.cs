/*
 * Runs a card training screen that either activates a card or levels it up. Awake binds child
 * widgets by fixed list index and registers two event handlers: one fills the whole panel for a
 * card, the other refreshes it after an upgrade or a fragment count change. Both handlers read the
 * card's level, fragment count and quality from the player's card data. They find the level-up
 * table row whose id is (cardId % 120000000) * 100 + level - 1 and choose between an activation
 * view, an upgrade view and a max-level view. The buttons send a level-up request or open the
 * compound and tips dialogs for the current card.
 */
using System.Collections.Generic;
using System.Text;
using System;
using Google.Protobuf.Protocol;
using Shark;
using UnityEngine;

/// <summary>
/// 卡牌培养界面
/// </summary>
public class CardTrainPanel : ComponentBase
{
    private UICommonTitle m_title;
    private UIModel m_model;
    private GameObject m_combatObj;
    private UIItemCtrl m_itemCtrl;
    private UIGrid m_attrGrid;
    private GameObject m_levelupTotalRoot;
    private GameObject m_levelupSubRoot;
    private GameObject m_maxLevelIconObj;
    private GameObject m_levelUpBtnObj;
    private GameObject m_itemBgObj;
    private GameObject m_effectRoot;
    private GameObject m_arrow;
    private GameObject m_LvlEffectRoot;
    private GameObject m_LevelEffect;
    private GameObject m_SynthesisBtn;
    private GameObject m_CardCompoundDialog;
    private GameObject m_CardTipsPanel;
    private UILabel m_nameLabel;
    private UILabel m_combatLabel;
    private UILabel m_descLabel;
    private UILabel m_attTitleLabel;
    private UILabel m_btnLabel;
    private UILabel m_curLevelLabel;
    private UILabel m_nextLevelLabel;
    private UILabel m_maxLevelLabel;
    private UISprite m_qualityIcon;
    private GameObject m_btnEffectRoot;
    private GameObject m_btnRedPoint;

    /// <summary>
    /// Player card data shared by every handler; it is read for level, fragment count and quality
    /// and is set once in Awake.
    /// </summary>
    private CardGameData m_cardGameData;
    /// <summary>
    /// Stays -1 until the first InitInfo or UpdateInfo call. After that, UpdateInfo ignores events
    /// for any other card, and the button handlers and SetLevelUpLabel act on this id.
    /// </summary>
    private int m_CardID = -1;
    /// <summary>
    /// Computed once from the card tips show type and passed to every ChangeItem call on the
    /// fragment widget.
    /// </summary>
    private int m_BitNum;
    /// <summary>
    /// Fragments needed for the next step: the activation cost for an unlevelled card, otherwise
    /// the current row's level-up cost. LevelUpBtnOnClick compares it with hasCount.
    /// </summary>
    private int needCount;
    private int hasCount;
    private CombatShow m_CombatShow;
    private GameObject m_CombatTipLayerPref;
    /// <summary>
    /// Created lazily on the first InitInfo call and reused on later calls; OnDestroy hides it.
    /// </summary>
    public Games.FakeObject.FakeObject m_FakeObj;
    public UITexture m_Texture;
    private GameObject ItemEffect;

    /// <summary>
    /// SetAttributes must run first because the following line uses a field it fills. OnEnable is
    /// then called directly, so the two event handlers are registered as soon as the panel wakes.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)Shark.EItemShowType.EItemShowType_cardtips);
        m_cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
        SetAttributes();
        m_LvlEffectRoot.SetActive(false);
        OnEnable();
    }

    /// <summary>
    /// Every widget comes from a fixed index in the attribute lists. Reordering the children in the
    /// prefab changes which widget each field points to.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList atts = GetAttrList();
        m_title = CheckAndAddComp<UICommonTitle>(atts.m_lstGameObj[0]);
        m_title.Init((int)ETitleName.name_cardTrain, true, false, MONEYTYPE.MONEYTYPE_DIAMOND, MONEYTYPE.MONEYTYPE_HONEYCOUPON, MONEYTYPE.MONEYTYPE_COPPER);
        m_model = CheckAndAddComp<UIModel>(atts.m_lstGameObj[1]);
        m_combatObj = atts.m_lstGameObj[2];
        m_itemCtrl = CheckAndAddComp<UIItemCtrl>(atts.m_lstGameObj[3]);
        m_attrGrid = atts.m_lstGameObj[4].GetAndAddComponent<UIGrid>();
        m_levelupTotalRoot = atts.m_lstGameObj[5];
        m_levelupSubRoot = atts.m_lstGameObj[6];
        m_maxLevelIconObj = atts.m_lstGameObj[7];
        m_levelUpBtnObj = atts.m_lstGameObj[8];
        m_itemBgObj = atts.m_lstGameObj[9];
        m_effectRoot = atts.m_lstGameObj[10];
        m_arrow = atts.m_lstGameObj[11];
        m_CombatTipLayerPref = atts.m_lstGameObj[12];
        m_LvlEffectRoot = atts.m_lstGameObj[13];
        m_LevelEffect = atts.m_lstGameObj[14];
        m_btnEffectRoot = atts.m_lstGameObj[15];
        m_btnRedPoint = atts.m_lstGameObj[16];
        m_Texture = atts.m_lstGameObj[17].GetComponent<UITexture>();
        ItemEffect = atts.m_lstGameObj[18];
        m_SynthesisBtn = atts.m_lstGameObj[19];
        m_CardCompoundDialog = atts.m_lstGameObj[20];
        m_CardTipsPanel = atts.m_lstGameObj[21];

        m_nameLabel = atts.m_lstLabel[0];
        m_combatLabel = atts.m_lstLabel[1];
        m_descLabel = atts.m_lstLabel[2];
        m_attTitleLabel = atts.m_lstLabel[3];
        m_btnLabel = atts.m_lstLabel[4];
        m_curLevelLabel = atts.m_lstLabel[5];
        m_nextLevelLabel = atts.m_lstLabel[6];
        m_maxLevelLabel = atts.m_lstLabel[7];

        m_qualityIcon = atts.m_lstSprite[0];

        // Buttons 0, 1 and 2 are wired to level-up, synthesis and the tips panel, in that order.
        atts.m_lstUIButton[0].onClick.Add(new EventDelegate(LevelUpBtnOnClick));
        atts.m_lstUIButton[1].onClick.Add(new EventDelegate(SynthesisBtnClick));
        atts.m_lstUIButton[2].onClick.Add(new EventDelegate(ShowCardTipsPanel));
    }

    /// <summary>
    /// Registers the same delegates that OnDisable removes, so repeated enable/disable cycles do
    /// not stack handlers. Removing the CardTrainEffect group clears upgrade effects that
    /// UpdateInfo created while the panel was last shown.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_InitCardTrainInfo, InitInfo);
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_UpdateCardTrainInfo, UpdateInfo);

        EffectManager.Instance.RemoveByGroupName("CardTrainEffect");
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_InitCardTrainInfo, InitInfo);
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_UpdateCardTrainInfo, UpdateInfo);
    }

    /// <summary>
    /// Calls OnDisable so the event handlers are removed even if the object is destroyed while
    /// enabled.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        if (m_FakeObj != null)
        {
            m_FakeObj.HideFakeObj();
        }
    }

    /// <summary>
    /// Fills the whole panel for one card. m_CardID is set before any lookup, so a card with no
    /// base row still becomes the current card and the panel stays as it was.
    /// </summary>
    private void InitInfo(int cardId)
    {
        m_CardID = cardId;
        FB_ChapterCardBase cardBase = FB_ChapterCardBaseProvider.Instance.GetDataById(cardId);
        if (cardBase == null)
        {
            return;
        }
        FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(cardBase.UIModelID);
        if (charModel != null)
        {
            m_model.ShowUIModel(charModel.ResPath, cardBase.UIModelID);
        }

        //展示卡牌模型
        if (m_FakeObj == null)
        {
            m_FakeObj = new Games.FakeObject.FakeObject();
        }
        // Loads the card's display object into the active scene's fake-object transform. The UI
        // texture below then shows it through the fake-object camera's render target.
        m_FakeObj.initFakeObject(cardBase.FakeObjID, GameManager.gameManager.ActiveScene.FakeObjTrans,Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer,-1,-1, -1,
               -1,-1,-1, -1,Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow);

        this.m_Texture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        this.m_Texture.gameObject.SetActive(true);

        m_descLabel.text = cardBase.CardDesc;
        SetQualityIcon(cardBase.InitQuality);

        // This count feeds both the fragment widget and the level-up affordability check.
        hasCount = m_cardGameData.GetCardCount(cardId);
        Games.Item.CItem item = new Games.Item.CItem();
        item.ItemId = cardBase.FragmentItemID;
        item.ItemCount = hasCount;

        // A level above zero means the card is already active, so the upgrade view is built;
        // otherwise the activation view is built.
        if (m_cardGameData.GetCardLevel(cardId) > 0) //判断等级
        {
            m_title.SetTitle(StrDictionary.GetClientDictionaryString(2011518));
            // Example: card 120000007 at level 3 gives 7 * 100 + 3 - 1 = 702, so level 1 maps to
            // the card's first row, 700.
            int updateId = (cardId % 120000000) * 100 + m_cardGameData.GetCardLevel(cardId) - 1;
            FB_ChapterCardLevelUp curCardLevelUpTmp = FB_ChapterCardLevelUpProvider.Instance.GetDataById(updateId);
            if (curCardLevelUpTmp == null)
            {
                return;
            }
          
            SetCombatLabel(cardId);
            m_combatObj.SetActive(true);
            m_attTitleLabel.text = StrDictionary.GetClientDictionaryString(2011519);
            bool isMaxLevel = false;
            // The next row is the following id. The card counts as max level when that row is
            // missing or belongs to another card, e.g. row 703 carrying a different CardID.
            FB_ChapterCardLevelUp nextCardLevelUpTmp = FB_ChapterCardLevelUpProvider.Instance.GetDataById(updateId + 1);
            if (nextCardLevelUpTmp == null)
            {
                isMaxLevel = true;
            }
            else
            {
                if (nextCardLevelUpTmp.CardID != curCardLevelUpTmp.CardID)
                {
                    isMaxLevel = true;
                }
            }
            //判断是否满级
            SetLevelUpLabel(cardBase.CardName, curCardLevelUpTmp.Quality, curCardLevelUpTmp.Quality + 1, isMaxLevel, true);
            SetProperty(curCardLevelUpTmp, nextCardLevelUpTmp, m_attrGrid, false, isMaxLevel, true);

            needCount = curCardLevelUpTmp.LevelUpNeedCount;
            m_itemCtrl.SetNeedCount(needCount, true);
            m_itemCtrl.ChangeItem(item, m_BitNum);
            m_itemCtrl.SetBtnOnClickNoneBtn();
            m_itemCtrl.SetShowGetWay(true);
            m_btnLabel.text = StrDictionary.GetClientDictionaryString(2011520);
            if (m_cardGameData.GetCardLevel(cardId) == 0)
            {
                m_nameLabel.text = cardBase.CardName;
            }
            else
            {
                // Builds the name with a plus suffix of level minus one, e.g. level 3 shows
                // "Name+2".
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append(cardBase.CardName);
                sb.Append("+");
                sb.Append(m_cardGameData.GetCardLevel(cardId) - 1);
                string curLevelName = sb.ToString();
                MyStrBuilder.Recycle(sb);

                m_nameLabel.text = curLevelName;
            }
            UIManager.SetCardUILabelColorByQuality(m_nameLabel, (int)m_cardGameData.GetCardQuality(cardBase.ID));
         }
        else
        {
            m_title.SetTitle(StrDictionary.GetClientDictionaryString(2011521));
            // An unlevelled card uses offset 0, the same first row that level 1 uses.
            int updateId = (cardId % 120000000) * 100;
            FB_ChapterCardLevelUp curCardLevelUpTmp = FB_ChapterCardLevelUpProvider.Instance.GetDataById(updateId);
            if (curCardLevelUpTmp == null)
            {
                return;
            }

            m_combatObj.SetActive(false);
            m_itemCtrl.gameObject.SetActive(true);
            m_levelUpBtnObj.SetActive(true);
            m_itemBgObj.SetActive(true);
            m_attTitleLabel.text = StrDictionary.GetClientDictionaryString(2011522);
            // isActive true makes SetProperty show the current values only, with no next-level
            // column.
            SetProperty(curCardLevelUpTmp, null, m_attrGrid,true);

            // Activation costs the base table's ActiveNeedCount rather than a level-up row cost.
            needCount = cardBase.ActiveNeedCount;
            m_itemCtrl.SetNeedCount(cardBase.ActiveNeedCount, true);
            m_itemCtrl.ChangeItem(item, m_BitNum);
            m_itemCtrl.SetBtnOnClickNoneBtn();
            m_itemCtrl.SetShowGetWay(true);
            m_btnLabel.text = StrDictionary.GetClientDictionaryString(2011516);
            m_nameLabel.text = cardBase.CardName;
            UIManager.SetCardUILabelColorByQuality(m_nameLabel, (int)m_cardGameData.GetCardQuality(cardBase.ID));
        }

        UpdateBtnRedPoint();
    }

    /// <summary>
    /// Two separate card-data checks drive the button highlight effect and the red point, so each
    /// can be shown without the other.
    /// </summary>
    private void UpdateBtnRedPoint()
    {
        m_btnEffectRoot.SetActive(m_cardGameData.CanActive(m_CardID));
        m_btnRedPoint.SetActive(m_cardGameData.IsCanActive(m_CardID));
    }

    /// <summary>
    /// Refreshes the panel after a server change. With isLevelUp true it rebuilds the upgrade view
    /// and plays effects; with false it only refreshes the fragment widget, which is what a plain
    /// count change needs.
    /// </summary>
    private void UpdateInfo(int cardId, bool isLevelUp = true)
    {
        if (m_CardID != -1 && m_CardID != cardId)
        {
            return;
        }
        m_CardID = cardId;
        FB_ChapterCardBase cardBase = FB_ChapterCardBaseProvider.Instance.GetDataById(cardId);
        if (cardBase == null)
        {
            return;
        }
        // hasCount is refreshed on both paths, so the button check sees the latest count.
        // needCount only changes on the level-up path.
        hasCount = m_cardGameData.GetCardCount(cardId);
        Games.Item.CItem item = new Games.Item.CItem();
        item.ItemId = cardBase.FragmentItemID;
        item.ItemCount = hasCount;
        if (isLevelUp)
        {

            m_title.SetTitle(StrDictionary.GetClientDictionaryString(2011518));
            // Same row formula as InitInfo. A card that has just been activated to level 1
            // resolves to offset 0.
            int updateId = (cardId % 120000000) * 100 + m_cardGameData.GetCardLevel(cardId) - 1;
            FB_ChapterCardLevelUp curCardLevelUpTmp = FB_ChapterCardLevelUpProvider.Instance.GetDataById(updateId);
            if (curCardLevelUpTmp == null)
            {
                return;
            }

            SetCombatLabel(cardId);
            m_combatObj.SetActive(true);
            m_attTitleLabel.text = StrDictionary.GetClientDictionaryString(2011519);
            bool isMaxLevel = false;
            FB_ChapterCardLevelUp nextCardLevelUpTmp = FB_ChapterCardLevelUpProvider.Instance.GetDataById(updateId + 1);
            if (nextCardLevelUpTmp == null)
            {
                isMaxLevel = true;
            }
            else
            {
                if (nextCardLevelUpTmp.CardID != curCardLevelUpTmp.CardID)
                {
                    isMaxLevel = true;
                }
            }
            //判断是否满级
            SetLevelUpLabel(cardBase.CardName, curCardLevelUpTmp.Quality, curCardLevelUpTmp.Quality + 1, isMaxLevel);
            SetProperty(curCardLevelUpTmp, nextCardLevelUpTmp, m_attrGrid,false, isMaxLevel);

            needCount = curCardLevelUpTmp.LevelUpNeedCount;
            m_itemCtrl.SetNeedCount(needCount, true);
            m_itemCtrl.ChangeItem(item, m_BitNum);
            m_itemCtrl.SetBtnOnClickNoneBtn();
            m_itemCtrl.SetShowGetWay(true);
            m_btnLabel.text = StrDictionary.GetClientDictionaryString(2011520);
            if (m_cardGameData.GetCardLevel(cardId) == 0)
            {
                m_nameLabel.text = cardBase.CardName;
            }
            else
            {
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append(cardBase.CardName);
                sb.Append("+");
                sb.Append(m_cardGameData.GetCardLevel(cardId) - 1);
                string curLevelName = sb.ToString();
                MyStrBuilder.Recycle(sb);

                m_nameLabel.text = curLevelName;
            }
            UIManager.SetCardUILabelColorByQuality(m_nameLabel, (int)m_cardGameData.GetCardQuality(cardBase.ID));

            // The effect is tagged CardTrainEffect, which is the group OnEnable clears.
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_KaPaiPeiYang_01", m_effectRoot, 0, "CardTrainEffect", 2000);

            // The item tip effect is only created while a further upgrade is still possible.
            if (!isMaxLevel)
            {
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01_Tip",ItemEffect,0,"SkillEffect",1000);
            }
        }
        else
        {
            // A count-only update leaves titles, stats and name as they are and rebinds the
            // fragment item with the new count.
            m_itemCtrl.ChangeItem(item, m_BitNum);
            m_itemCtrl.SetBtnOnClickNoneBtn();
            m_itemCtrl.SetShowGetWay(true);
        }

        UpdateBtnRedPoint();
    }

    /// <summary>
    /// 设置卡牌战斗力
    /// </summary>
    /// <param name="m_cardId"></param>
    public void SetCombatLabel(int m_cardId)
    {
        m_CombatShow = CheckAndAddComp<CombatShow>(m_CombatTipLayerPref);
        List<int> attrType = new List<int>();
        List<long> attrValue = new List<long>();
        int m_cardLevel = 0;
        int m_dataId = 0;
        m_cardLevel = m_cardGameData.GetCardLevel(m_cardId);
        //判断等级
        if (m_cardLevel > 0)
        {
            m_dataId = (m_cardId % 120000000) * 100 + m_cardLevel - 1;
            FB_ChapterCardLevelUp curCardLevelUpTmp = FB_ChapterCardLevelUpProvider.Instance.GetDataById(m_dataId);
            if (curCardLevelUpTmp == null)
            {
                LogModule.ErrorLog("ChapterCardLevelUp表漏配，id: "+ m_dataId);
                return;
            }
            //战斗力属性展示
            for (int j = 0; j < curCardLevelUpTmp.AttrTypeListLength; j++)
            {
                // A type already seen has its value added to the existing entry, e.g. two entries
                // of the same type with 100 each become 200, so the lists hold one entry per type.
                if (attrType.Contains(curCardLevelUpTmp.GetAttrTypeList(j)))
                {
                    for (int key = 0; key < attrType.Count; key++)
                    {
                        if (attrType[key] == curCardLevelUpTmp.GetAttrTypeList(j))
                        {
                            attrValue[key] += curCardLevelUpTmp.GetAttrValueList(j);
                            break;
                        }
                    }
                }
                else
                {
                    attrType.Add(curCardLevelUpTmp.GetAttrTypeList(j));
                    attrValue.Add(curCardLevelUpTmp.GetAttrValueList(j));
                }
            }
        }

#region 战斗力属性计算
        // Example: a summed value of 200 with ratio 0.5 adds 100. Types with no power row add
        // nothing.
        int combat = 0;
        for (int key = 0; key < attrType.Count; key++)
        {
            FB_AttrPowerBase data = FB_AttrPowerBaseProvider.Instance.GetDataById(attrType[key]);
            if (data != null)
                combat += (int)(attrValue[key] * data.Ratio);
        }
        #endregion

        m_CombatShow.SetCombat(combat);
    }

    /// <summary>
    /// Hides the level-up block and shows the quality sprite; level must be a valid index into the
    /// static icon name array.
    /// </summary>
    private void SetQualityIcon(int level)
    {
        m_levelupTotalRoot.SetActive(false);
        m_qualityIcon.gameObject.SetActive(true);
        m_qualityIcon.spriteName = CardGameData.m_qualityIconResName[level];
    }

    /// <summary>
    /// Switches between the max-level and upgrade layouts. Max level shows only the current value
    /// and hides the arrow, next value, fragment widget, upgrade button and synthesis button.
    /// Otherwise a property line shows current and next quality, and those controls are shown
    /// again.
    /// </summary>
    private void SetLevelUpLabel(string name, int curLevel, int nextLevel, bool isMaxLevel,bool isInit = false)
    {
        FB_ChapterCardBase cardBase = FB_ChapterCardBaseProvider.Instance.GetDataById(m_CardID);
        if (cardBase == null)
        {
            return;
        }
        m_levelupTotalRoot.SetActive(true);
        string levelText = StrDictionary.GetClientDictionaryString(1663117);


        if (isMaxLevel)
        {
            //切换满级表现形式
            m_curLevelLabel.text = curLevel.ToString();
            m_arrow.SetActive(false);
            m_nextLevelLabel.gameObject.SetActive(false);
            m_maxLevelIconObj.SetActive(true);
            m_itemCtrl.gameObject.SetActive(false);
            m_levelUpBtnObj.SetActive(false);
            m_itemBgObj.SetActive(false);
            m_SynthesisBtn.SetActive(false);
           
        }
        else
        {
            CheckAndAddComp<WingPropertyLine>(m_levelupSubRoot).Init(levelText, curLevel.ToString(), nextLevel.ToString());
            m_levelupSubRoot.SetActive(true);
            m_arrow.SetActive(true);
            m_nextLevelLabel.gameObject.SetActive(true);
            m_itemCtrl.gameObject.SetActive(true);
            m_maxLevelIconObj.SetActive(false);
            m_levelUpBtnObj.SetActive(true);
            m_itemBgObj.SetActive(true);
            m_SynthesisBtn.SetActive(true);
        }

        // The level effect root is hidden first and only re-shown on non-initial calls with the
        // arrow visible, so it appears only after a real upgrade that is not at max level.
        m_LvlEffectRoot.SetActive(false);
        if (!isInit)
         {
            m_LvlEffectRoot.SetActive(m_arrow.activeSelf);
         }
    }

    /// <summary>
    /// 设置当前属性
    /// </summary>
    /// <param name="vCurCardAttrTab"></param>
    /// <param name="vNextCardAttrTab"></param>
    private void SetProperty(FB_ChapterCardLevelUp vCurCardAttrTab, FB_ChapterCardLevelUp vNextCardAttrTab, UIGrid vGridContainer,bool isActive, bool isMaxLevel = false, bool isInit = false)
    {
        {
            string attrName = string.Empty;
            string curValue = string.Empty;
            string nextValue =string.Empty;
            for (int index = 0; index < vCurCardAttrTab.AttrTypeListLength; ++index)
            {
                attrName = string.Empty;
                curValue = string.Empty;
                nextValue = string.Empty;
                WingPropertyLine wingPropertyLine = CheckAndAddComp<WingPropertyLine>(vGridContainer.transform.GetChild(index).gameObject);
                
                if (vCurCardAttrTab.GetAttrTypeList(index) == -1)
                {
                    wingPropertyLine.gameObject.SetActive(false);
                }
                else
                {
                   if (isActive)
                   {
                       attrName = UIManager.GetAttrNameById(vCurCardAttrTab.GetAttrTypeList(index));
                       curValue = UIManager.GetAttrValueTxt(vCurCardAttrTab.GetAttrValueList(index), (EPropertyType)vCurCardAttrTab.GetAttrTypeList(index));
                       nextValue = null;
                   }
                   else
                   {
                       attrName = UIManager.GetAttrNameById(vCurCardAttrTab.GetAttrTypeList(index));
                       curValue = UIManager.GetAttrValueTxt(vCurCardAttrTab.GetAttrValueList(index), (EPropertyType)vCurCardAttrTab.GetAttrTypeList(index));
                       if (isMaxLevel)
                       {
                            nextValue = null;
                       }
                       else
                       {
                            int dValue = vNextCardAttrTab.GetAttrValueList(index) - vCurCardAttrTab.GetAttrValueList(index);
                            if (dValue > 0)
                            {
                                StringBuilder sb = MyStrBuilder.Get();
                                sb.Append("+");
                                sb.Append(UIManager.GetAttrValueTxt(dValue, (EPropertyType)vCurCardAttrTab.GetAttrTypeList(index)));
                                string v = sb.ToString();
                                MyStrBuilder.Recycle(sb);
                                nextValue = v;
                            }
                        }
                   }

                   wingPropertyLine.Init(attrName, curValue, nextValue, isInit);
                }
                
                
            }
        }
        // Reposition re-lays out the grid after lines have been hidden or shown.
        vGridContainer.Reposition();
    }

    /// <summary>
    /// Uses hasCount and needCount from the last refresh. When short of fragments it shows the
    /// activate or upgrade tip by level, with the fragment name wrapped in its quality colour code
    /// and closed by "[-]". Otherwise it plays a level-dependent sound and sends the request; the
    /// click itself changes no display state.
    /// </summary>
    private void LevelUpBtnOnClick()
    {
        int cardLevel = m_cardGameData.GetCardLevel(m_CardID);
        if (hasCount < needCount)
        {
            string quailtyColor = Utils.GetFellowNameColor(m_itemCtrl.Item.GetCommonItemTab.Quality);
            if (cardLevel > 0)
            {
                MessageTipManager.ShowTips(2011511, quailtyColor + m_itemCtrl.Item.GetName() + "[-]");
            }
            else
            {
                MessageTipManager.ShowTips(2011510, quailtyColor + m_itemCtrl.Item.GetName() + "[-]");
            }
            return;
        }
        if (cardLevel > 0)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(23009, 1f);
        }
        else
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(23010, 1f);
        }
        CG_Card_LevelUp_Ask msg = new CG_Card_LevelUp_Ask();
        // The request carries the card id both in the id list and in the single id field.
        msg.cardsId.Add(m_CardID);
        msg.cardId = m_CardID;
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Opens the compound dialog with a pop animation. ProcessInit is called before Init, which
    /// receives null and the current card id.
    /// </summary>
    private void SynthesisBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        CardCompoundDialog CardCompoundPanel = this.CheckAndAddComp<CardCompoundDialog>(m_CardCompoundDialog);
        UIAnimationUtil.AddPopUIAnimation(EPopUIAnimationStyle.Normal, CardCompoundPanel.gameObject);
        CardCompoundPanel.ProcessInit();
        CardCompoundPanel.Init(null, m_CardID);
    }
    
    /// <summary>
    /// Opens the tips panel the same way and initialises it for the current card with false as its
    /// second argument.
    /// </summary>
    public void ShowCardTipsPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        UIAnimationUtil.AddPopUIAnimation(EPopUIAnimationStyle.Normal, m_CardTipsPanel.gameObject);
        CheckAndAddComp<CardTipsPanel>(m_CardTipsPanel).ProcessInit();
        CheckAndAddComp<CardTipsPanel>(m_CardTipsPanel).Init(m_CardID, false);
    }

}
