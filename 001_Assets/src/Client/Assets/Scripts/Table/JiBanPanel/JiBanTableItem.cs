/*
 * Drives one row of the JiBan list, showing the entry's title tinted by InitQuality, its attribute
 * lines with the next level's gain, up to four card slots, a progress or requirement line, and a
 * red point. The panel calls Init with an id when it binds or recycles a row. After that the row
 * listens to two events that carry a JiBan id and acts only on its own. Level rows are read as id
 * * 100 + level - 1, with level 0 sharing row id * 100. The button sends a level-up request only
 * when IsCanLevelUp passes.
 */
using Shark;
using System.Text;
using System.Collections.Generic;
using UnityEngine;


public class JiBanTableItem : ComponentBase
{
    private UILabel m_jiBanTitle;

    private UILabel m_levelUpBtnLabel;

    /// <summary>
    /// Slots 0 to 3 are filled in SetAttributes and indexed by the same position as the entry's
    /// card id list.
    /// </summary>
    private List<CardItem> m_cardList = new List<CardItem>(4);

    private UIGrid m_attrGrid;
    private GameObject m_levelUpBtnRedPoint;
    private GameObject m_levelupBtn;
    private GameObject m_levelUpBtnEffect;
    private GameObject m_maxLevel;
    private CardGameData m_cardGameData;
    /// <summary>
    /// Set by Init; the event handlers, SetInfoLabel and the eligibility checks all read this id.
    /// </summary>
    private int m_jiBanId;
    private UILabel m_infoLabel;
    
    /// <summary>
    /// References are filled before OnEnable registers the handlers, because the handlers use them.
    /// </summary>
    public override void Awake()
    {
        m_cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
        SetAttributes();
        OnEnable();
    }

    public override void OnEnable()
    {
        // Every enabled row receives each update and filters on m_jiBanId.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateJiBanTableItemInfo, UpdateInfo);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateJiBanTableItemBtn, UpdateBtnRedPoint);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateJiBanTableItemInfo, UpdateInfo);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateJiBanTableItemBtn, UpdateBtnRedPoint);
    }

    public override void OnDestroy()
    {
        // Delegates to OnDisable so both handlers are removed on destroy.
        OnDisable();
    }


    /// <summary>
    /// 属性加载
    /// </summary>
    void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        // Object slots are positional: 0 to 3 card items, 4 the attribute grid, 5 the red point, 6
        // the button, 7 the max-level marker, 8 the button effect.
        m_cardList.Add(this.CheckAndAddComp<CardItem>(attrList.m_lstGameObj[0]));
        m_cardList.Add(this.CheckAndAddComp<CardItem>(attrList.m_lstGameObj[1]));
        m_cardList.Add(this.CheckAndAddComp<CardItem>(attrList.m_lstGameObj[2]));
        m_cardList.Add(this.CheckAndAddComp<CardItem>(attrList.m_lstGameObj[3]));
        m_attrGrid = NGUITools.GetAndAddComponent<UIGrid>(attrList.m_lstGameObj[4]);
        m_levelUpBtnRedPoint = attrList.m_lstGameObj[5];
        m_levelupBtn = attrList.m_lstGameObj[6];
        m_maxLevel = attrList.m_lstGameObj[7];
        m_levelUpBtnEffect = attrList.m_lstGameObj[8];
        m_jiBanTitle = attrList.m_lstLabel[0];
        m_levelUpBtnLabel = attrList.m_lstLabel[1];
        m_infoLabel = attrList.m_lstLabel[2];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(LevelUpBtnOnClick));
    }


    /// <summary>
    ///这是固定显示几行几列的数据。如果显示数量超过，则需要利用wrap来弄。
    /// </summary>
    /// <param name="jiBanId"></param>
    public void Init(int jiBanId)
    {
        // Rebinds this pooled row to jiBanId; for an unknown id it returns right after storing the
        // id, so the previous content stays on screen.
        m_jiBanId = jiBanId;
        FB_JiBanBase temTable = FB_JiBanBaseProvider.Instance.GetDataById(jiBanId);
        if (temTable == null)
        {
            return;
        }
        string jiBanTitleColor = Utils.GetFellowNameColor(temTable.InitQuality);
        m_jiBanTitle.text = jiBanTitleColor +  temTable.Name;

        FB_JiBanAttrLevelUp curJiBanAttrTableItem, nextJiBanAttrTableItem;
        bool isActive = false;
        bool isMaxLevel = false;
        int JiBanLevel = m_cardGameData.GetJiBanLevel(temTable.ID);//当前绊等级
        // Level 0 means not yet activated: the button gets the activation text and isActive is
        // true. Otherwise the level drops by one so the row id becomes id * 100 + level - 1; entry
        // 12 at level 3 reads 1202 and compares it with 1203.
        if (JiBanLevel == 0)
        {
            m_levelUpBtnLabel.text = StrDictionary.GetClientDictionaryString(2011516);
            isActive = true;
        }
        else
        {
            JiBanLevel--;
            m_levelUpBtnLabel.text = StrDictionary.GetClientDictionaryString(2011517);
        }


        int JiBanLevelId = temTable.ID * 100 + JiBanLevel;//当前绊表id
        curJiBanAttrTableItem = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(JiBanLevelId);

        nextJiBanAttrTableItem = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(JiBanLevelId + 1);
        // With no next row the entry is at max level: the current row is passed as both rows so no
        // gain is shown, and the info line switches to the max marker.
        if (nextJiBanAttrTableItem == null)
        {
            isMaxLevel = true;
            SetProperty(curJiBanAttrTableItem, curJiBanAttrTableItem, m_attrGrid, isActive, isMaxLevel, true);
            SetInfoLabel(isActive, isMaxLevel);
        }
        else
        {
            SetProperty(curJiBanAttrTableItem, nextJiBanAttrTableItem, m_attrGrid, isActive, isMaxLevel, true);
            SetInfoLabel(isActive, isMaxLevel, nextJiBanAttrTableItem.Quality);
        }

        // Each card is given the quality to measure against: -1 at max level, 0 before activation,
        // otherwise the next row's Quality, the same threshold the eligibility checks use.
        for (int i = 0; i < temTable.CardIDListLength; i++)
        {
            if (temTable.GetCardIDList(i) > 0)
            {
                m_cardList[i].gameObject.SetActive(true);
                if (isMaxLevel)
                {
                    m_cardList[i].InitForJiBan(temTable.GetCardIDList(i), -1, jiBanId);
                }
                else if (isActive)
                {
                    m_cardList[i].InitForJiBan(temTable.GetCardIDList(i), 0, jiBanId);
                }
                else
                {
                    m_cardList[i].InitForJiBan(temTable.GetCardIDList(i), nextJiBanAttrTableItem.Quality, jiBanId);
                }
            }
            else
            {
                m_cardList[i].gameObject.SetActive(false);
            }
        }

        m_levelUpBtnRedPoint.SetActive(IsCanLevelUp());
    }

    //更新绊的信息
    public void UpdateInfo(int jiBanId)
    {
        // Same refresh as Init but with isInit false, and only when the event's id matches this
        // row's.
        if (m_jiBanId == jiBanId)
        {
            FB_JiBanBase jiBanData = FB_JiBanBaseProvider.Instance.GetDataById(jiBanId);
            if (jiBanData == null)
            {
                return;
            }

            FB_JiBanAttrLevelUp curJiBanAttrTableItem, nextJiBanAttrTableItem;
            bool isActive = false;
            bool isMaxLevel = false;
            int JiBanLevel = m_cardGameData.GetJiBanLevel(jiBanData.ID);//当前绊等级
            if (JiBanLevel == 0)
            {
                m_levelUpBtnLabel.text = StrDictionary.GetClientDictionaryString(2011516);
                isActive = true;
            }
            else
            {
                JiBanLevel--;
                m_levelUpBtnLabel.text = StrDictionary.GetClientDictionaryString(2011517);
            }


            int JiBanLevelId = jiBanData.ID * 100 + JiBanLevel;//当前绊表id
            curJiBanAttrTableItem = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(JiBanLevelId);

            nextJiBanAttrTableItem = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(JiBanLevelId + 1);
            if (nextJiBanAttrTableItem == null)
            {
                isMaxLevel = true;
                SetInfoLabel(isActive, isMaxLevel);
                SetProperty(curJiBanAttrTableItem, curJiBanAttrTableItem, m_attrGrid, isActive, isMaxLevel,false);
            }
            else
            {
                SetInfoLabel(isActive, isMaxLevel, nextJiBanAttrTableItem.Quality);
                SetProperty(curJiBanAttrTableItem, nextJiBanAttrTableItem, m_attrGrid, isActive, isMaxLevel,false);
            }

            for (int i = 0; i < jiBanData.CardIDListLength; i++)
            {
                if (jiBanData.GetCardIDList(i) > 0)
                {
                    m_cardList[i].gameObject.SetActive(true);
                    if (isMaxLevel)
                    {
                        m_cardList[i].InitForJiBan(jiBanData.GetCardIDList(i), -1, jiBanId);
                    }
                    else if (isActive)
                    {
                        m_cardList[i].InitForJiBan(jiBanData.GetCardIDList(i), 0, jiBanId);
                    }
                    else
                    {
                        m_cardList[i].InitForJiBan(jiBanData.GetCardIDList(i), nextJiBanAttrTableItem.Quality, jiBanId);
                    }
                }
                else
                {
                    m_cardList[i].gameObject.SetActive(false);
                }
            }

            m_levelUpBtnRedPoint.SetActive(IsCanLevelUp());
        }
    }

    //更新绊的红点信息
    private void UpdateBtnRedPoint(int jiBanId)
    {
        if (m_jiBanId == jiBanId)
        {
            // Refreshes the red point, the activation effect and the info line only; attribute
            // lines and cards keep their state until UpdateInfo runs.
            m_levelUpBtnRedPoint.SetActive(IsCanLevelUp());
            m_levelUpBtnEffect.SetActive(IsCanActive());
            FB_JiBanBase jiBanData = FB_JiBanBaseProvider.Instance.GetDataById(jiBanId);
            if (jiBanData == null)
            {
                return;
            }
            FB_JiBanAttrLevelUp curJiBanAttrTableItem, nextJiBanAttrTableItem;
            bool isActive = false; 
            bool isMaxLevel = false;
            int JiBanLevel = m_cardGameData.GetJiBanLevel(jiBanData.ID);//当前绊等级
            if (JiBanLevel == 0)
            {
                isActive = true;
            }
            else
            {
                JiBanLevel--;
            }


            int JiBanLevelId = jiBanData.ID * 100 + JiBanLevel;//当前绊表id
            curJiBanAttrTableItem = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(JiBanLevelId);

            nextJiBanAttrTableItem = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(JiBanLevelId + 1);
            if (nextJiBanAttrTableItem == null)
            {
                isMaxLevel = true;
                SetInfoLabel(isActive, isMaxLevel);
            }
            else
            {
                SetInfoLabel(isActive, isMaxLevel, nextJiBanAttrTableItem.Quality);
            }
        }
    }

    /// <summary>
    /// 设置info消息。
    /// </summary>
    /// <param name="isActive"> 是否激活</param>
    /// <param name="isMax"> 是否满级</param>
    /// <param name="lvl">当前等级，isActive的时候填0</param>
    private void SetInfoLabel(bool isActive,bool isMax, int lvl = -1)
    {
        // At max level the info line and the button hide and the max marker shows; lvl is not used
        // in this case.
        if (isMax)
        {
            m_infoLabel.gameObject.SetActive(false);
            m_levelupBtn.SetActive(false);
            m_maxLevel.SetActive(true);
        }
        else
        {
            if (isActive)
            {
                // Before activation the line shows progress: cards above level 0 out of all
                // positive card ids. With 2 of 3 the first color tag is used, and with 3 of 3 the
                // second. The NGUI color tag opens before the current count and [-] closes it
                // after the total.
                int currNum = 0;
                int sumNum = 0;
                FB_JiBanBase jiBanData = FB_JiBanBaseProvider.Instance.GetDataById(m_jiBanId);
                if (jiBanData == null)
                {
                    // An unknown id returns early and leaves the line and button as they were.
                    return;
                }
                for (int j = 0; j < jiBanData.CardIDListLength; j++)
                {
                    if (jiBanData.GetCardIDList(j) > 0)
                    {
                        sumNum++;
                        if (m_cardGameData.GetCardLevel(jiBanData.GetCardIDList(j)) > 0)
                        {
                            currNum++;
                        }
                    }
                }
                string tempColor = "[FF5D6B]";
                if (currNum >= sumNum)
                {
                    tempColor = "[5FFFB9]";
                }
                m_infoLabel.text = StrDictionary.GetClientDictionaryString(2011512, tempColor + currNum.ToString(), sumNum.ToString() + "[-]");
                m_infoLabel.gameObject.SetActive(true);
                m_levelupBtn.SetActive(true);
                m_maxLevel.SetActive(false);
            }
            else
            {
                string tempColor = "[FF5D6B]";

                // After activation the color follows IsCanLevelUp, and lvl is the next row's
                // Quality passed in by the callers.
                if (IsCanLevelUp())
                {
                    tempColor = "[5FFFB9]";
                }

                m_infoLabel.text = StrDictionary.GetClientDictionaryString(2003012, tempColor, lvl.ToString());
                m_infoLabel.gameObject.SetActive(true);
                m_levelupBtn.SetActive(true);
                m_maxLevel.SetActive(false);
            }


        }
    }

    /// <summary>
    /// 属性的赋值
    /// </summary>
    /// <param name="vCurJiBanAttrTab"></param>
    /// <param name="vNextJiBanAttrTab"></param>
    /// <param name="vGridContainer"></param>
    private void SetProperty(FB_JiBanAttrLevelUp vCurJiBanAttrTab, FB_JiBanAttrLevelUp vNextJiBanAttrTab, UIGrid vGridContainer,bool isActive,bool isMaxLevel,bool isInit)
    {
        // Writes one line per attribute slot of the current row into the grid's children by index,
        // so the grid needs at least that many children. A type of -1 hides its line. Before
        // activation or at max level only the current value is shown. Otherwise the gain is the
        // next value minus the current one, shown with a plus sign only when positive, so 100 to
        // 150 shows +50 formatted for that attribute type.
        string preTxt = string.Empty;
        string nameTxt = string.Empty;
        string chgTxt = string.Empty;
        if (vCurJiBanAttrTab == null)
        {
            // A missing current row leaves every line untouched, and the grid is not repositioned.
            return;
        }
        Transform vGridContainerTrans = vGridContainer.transform;
        for (int i = 0; i < vCurJiBanAttrTab.AttrTypeListLength; i++)
        {
            preTxt = string.Empty;
            nameTxt = string.Empty;
            chgTxt = string.Empty;
            WingPropertyLine wingPropertyLine = this.CheckAndAddComp<WingPropertyLine>(vGridContainerTrans.GetChild(i).gameObject);
            if (vCurJiBanAttrTab.GetAttrTypeList(i) == -1)
            {
                wingPropertyLine.gameObject.SetActive(false);
            }
            else
            {
                wingPropertyLine.gameObject.SetActive(true);
                if (isActive)
                {
                    nameTxt = UIManager.GetAttrNameById(vCurJiBanAttrTab.GetAttrTypeList(i));
                    preTxt = UIManager.GetAttrValueTxt(vCurJiBanAttrTab.GetAttrValueList(i), (EPropertyType)vCurJiBanAttrTab.GetAttrTypeList(i), 0);
                    chgTxt = null;
                }
                else
                {
                    nameTxt = UIManager.GetAttrNameById(vCurJiBanAttrTab.GetAttrTypeList(i));
                    preTxt = UIManager.GetAttrValueTxt(vCurJiBanAttrTab.GetAttrValueList(i), (EPropertyType)vCurJiBanAttrTab.GetAttrTypeList(i), 0);
                    if (isMaxLevel)
                    {
                        chgTxt = null;
                    }
                    else
                    {
                        int chageValue = vNextJiBanAttrTab.GetAttrValueList(i) - vCurJiBanAttrTab.GetAttrValueList(i);
                        if (chageValue <= 0)
                        {
                            chgTxt = null;
                        }
                        else
                        {
                            // The builder comes from a pool and goes back right after ToString, so
                            // it must not be used after Recycle.
                            StringBuilder tStrBuild = MyStrBuilder.Get();
                            tStrBuild.Append("+");
                            tStrBuild.Append(UIManager.GetAttrValueTxt(chageValue, (EPropertyType)vCurJiBanAttrTab.GetAttrTypeList(i), 0));
                            string tempStr = tStrBuild.ToString();
                            MyStrBuilder.Recycle(tStrBuild);
                            chgTxt = tempStr;
                        }
                    }
                }
                // isInit is true when called from Init and false from UpdateInfo, and is passed on
                // to the line.
                wingPropertyLine.Init(nameTxt, preTxt, chgTxt, isInit, true);
            }
        }
        vGridContainer.Reposition();
    }

    //可激活或者可升星
    public bool IsCanLevelUp()
    {
        // Eligibility for activation or the next level. Level 0 reads row id * 100, other levels
        // id * 100 + level - 1, and a next row must exist. Each positive card id needs its level
        // minus one at or above the threshold, which is 0 before activation and otherwise the next
        // row's Quality. Unlike the panel's check, it does not compare the two rows' JiBanID.
        FB_JiBanBase jiBanData = FB_JiBanBaseProvider.Instance.GetDataById(m_jiBanId);
        if (jiBanData == null)
        {
            return false;
        }

        int CurLevel = m_cardGameData.GetJiBanLevel(jiBanData.ID);//当前绊等级
        int JiBanLevelId = jiBanData.ID * 100 + CurLevel;//当前绊表id

        if (CurLevel > 0)
        {
            JiBanLevelId--;
        }

        FB_JiBanAttrLevelUp temTable = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(JiBanLevelId);
        if (temTable == null)
        {
            return false;
        }
        FB_JiBanAttrLevelUp nextTemTable = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(JiBanLevelId + 1);
        if (nextTemTable == null)
        {
            return false;
        }

        int qualityLv = nextTemTable.Quality;
        if (CurLevel == 0)
        {
            qualityLv = 0;
        }

        for (int i = 0; i < jiBanData.CardIDListLength; i++)
        {
            //某张卡当前最新奖项和下一个星级缺少的卡牌
            if (jiBanData.GetCardIDList(i) > 0 && m_cardGameData.GetCardLevel(jiBanData.GetCardIDList(i)) - 1 < qualityLv)
            {
                return false;
            }
        }
        return true;
    }

    //仅可激活
    public bool IsCanActive()
    {
        // True only for an entry at level 0 whose row id * 100 exists and whose positive card ids
        // all have level 1 or more; it drives the button effect.
        FB_JiBanBase jiBanData = FB_JiBanBaseProvider.Instance.GetDataById(m_jiBanId);
        if (jiBanData == null)
        {
            return false;
        }

        int CurLevel = m_cardGameData.GetJiBanLevel(jiBanData.ID);//当前绊等级
        int JiBanLevelId = jiBanData.ID * 100 + CurLevel;//当前绊表id
        if (CurLevel > 0)
        {
            return false;
        }
        FB_JiBanAttrLevelUp temTable = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(JiBanLevelId);
        if (temTable == null)
        {
            return false;
        }

        for (int i = 0; i < jiBanData.CardIDListLength; i++)
        {
            //某张卡当前最新奖项和下一个星级缺少的卡牌
            if (jiBanData.GetCardIDList(i) > 0 && m_cardGameData.GetCardLevel(jiBanData.GetCardIDList(i)) - 1 < 0)
            {
                return false;
            }
        }
        return true;
    }

    //激活或者升星
    public void LevelUpBtnOnClick()
    {
        // Only an eligible click plays the success sound and sends the request; this method does
        // not change the row itself.
        if (IsCanLevelUp())
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(23011);//升级成功音效
            //发送通知
            CG_JiBan_LevelUp_Ask temData = new CG_JiBan_LevelUp_Ask();
            temData.jiBanId = m_jiBanId;
            NetworkSystem.Instance.SendMessage(temData);
        }
        else
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);//敲击铃铛的声音
            // Otherwise the tip depends on activation: one message for an entry above level 0,
            // another for level 0.
            if (m_cardGameData.GetJiBanLevel(m_jiBanId) > 0)
            {
                MessageTipManager.ShowTips(2011514);
            }
            else
            {
                MessageTipManager.ShowTips(2011513);
            }

        }
    }

}
