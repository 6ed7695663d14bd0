/*
 * Shows the yoke (bond) panel for one star soul id, driven by the int event that is registered in
 * OnEnable and removed in OnDisable. OnShow stores the id, collects every yoke table row that
 * lists it, and splits the rows into all-in, active and locked groups. Each group is sorted, and
 * the groups are joined into one ordered list whose first m_UnlockYokeNum entries are unlocked.
 * SetYokeInfoPanel then fills the unlocked and locked grids by reusing child objects, hides any
 * leftovers, places the locked label and resets the scroll view. SetYokeInfoUnit fills one unit's
 * name, required souls, attributes and skills. The close button is ignored while any skill tip is
 * showing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games;
using System.Text;

class YokeInfoPanel : ComponentBase
{
    /// <summary>
    /// Gets a JiBanSkill component each time a skill unit is built in SetYokeInfoUnit;
    /// OnCloseBtnClick checks these for an open tip.
    /// </summary>
    private List<JiBanSkill> skillList = new List<JiBanSkill>();

    /// <summary>
    /// Holds the raw rows that contain the current id; the ordered copy below is the one that gets
    /// drawn.
    /// </summary>
    List<FB_HunJiangJiBanBase> m_StarSoulYokeList = null;
    List<FB_HunJiangJiBanBase> m_NewStarSoulYokeList = null;

    UIGrid m_UnlockYokeGrid = null;
    GameObject m_UnlockYokeUnit = null;
    GameObject m_LockYokeTipsLabel = null;
    UIGrid m_LockYokeGrid = null;
    GameObject m_LockYokeUnit = null;
    GameObject m_UnLockYokeTipsLabel = null;
    GameObject m_LockYokeLabel = null;

    UIScrollView m_YokeScrollView = null;//UIScrollView组件

    GameObject m_UnlockYokeSkillUnit = null;

    private int CurId;
    /// <summary>
    /// Number of leading entries in m_NewStarSoulYokeList that are all-in or active; the entries
    /// after them are locked.
    /// </summary>
    private int m_UnlockYokeNum;
    private StarSoulData StarSoulData { get { return GameManager.gameManager.PlayerDataPool.StarSoulData; } }
    public override void Awake()
    {
        InitAttr();
        // Awake calls OnEnable itself so the show event is listened to right after setup.
        OnEnable();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SendParagmaTokeInfo, OnShow);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SendParagmaTokeInfo, OnShow);
    }

    private void InitAttr()
    {
        m_StarSoulYokeList = new List<FB_HunJiangJiBanBase>();
        m_NewStarSoulYokeList = new List<FB_HunJiangJiBanBase>();
        // Index positions follow the order of the attribute list set up on the prefab.
        List<GameObject> objList = GetAttrList().m_lstGameObj;
        m_YokeScrollView = objList[0].GetComponent<UIScrollView>();
        m_LockYokeLabel = objList[1];
        m_UnlockYokeGrid = objList[2].GetComponent<UIGrid>();
        m_UnlockYokeUnit = objList[3];
        m_LockYokeGrid = objList[4].GetComponent<UIGrid>();
        m_LockYokeUnit = objList[5];
        m_UnlockYokeSkillUnit = objList[6];
        m_LockYokeTipsLabel = objList[7];
        m_UnLockYokeTipsLabel = objList[8];
        // 按钮添加监听事件
        List<UIButton> btnList = GetAttrList().m_lstUIButton;
        btnList[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
    }

    public void OnShow(int nCurId)
    {
        CurId = nCurId;
        SetStarSoulYokeList();
        SetYokeInfoPanel();
    }
    #region 羁绊数据整理

    /// <summary>
    /// 计算并设置显示中魂魄的羁绊信息
    /// </summary>
    void SetStarSoulYokeList()
    {
        // A negative id returns early, so both lists keep their previous contents and the panel
        // redraws the old data.
        if (CurId < 0)
        {
            return;
        }
        m_StarSoulYokeList.Clear();
        Dictionary<int, FB_HunJiangJiBanBase> tt = FB_HunJiangJiBanBaseProvider.Instance.GetData();
        foreach (var each in tt)
        {
            for (int i = 0; i < each.Value.HunJiangIDListLength; i++)
            {
                // The break adds a row only once even if the id appears in it more than once.
                if (each.Value.GetHunJiangIDList(i) == CurId)
                {
                    m_StarSoulYokeList.Add(each.Value);
                    break;
                }
            }
        }

        SetStarSoulYokeListOrder(m_StarSoulYokeList);
    }

    void SetYokeInfoPanel()
    {
        int activeCnt = 0;
        GameObject unlockTemp = null;
        for (int i = 0; i < m_UnlockYokeNum; i++)
        {
            if (m_UnlockYokeNum > m_NewStarSoulYokeList.Count)
            {
                return;
            }
            GameObject yokeUnitObj = null;
            FB_HunJiangJiBanBase tempHunJiangJiBan = m_NewStarSoulYokeList[i];
            // Here activeCnt equals i, so an existing child at that index is reused; past the last
            // child a new unit is made under the grid.
            if (activeCnt < m_UnlockYokeGrid.transform.childCount)
            {
                yokeUnitObj = m_UnlockYokeGrid.transform.GetChild(i).gameObject;
            }
            if (yokeUnitObj == null)
            {
                yokeUnitObj = GameObject.Instantiate(m_UnlockYokeUnit, m_UnlockYokeGrid.transform);
            }
            activeCnt++;
            yokeUnitObj.name = tempHunJiangJiBan.ID.ToString();
            yokeUnitObj.SetActive(true);
            SetYokeInfoUnit(yokeUnitObj.transform, tempHunJiangJiBan);
            // Remembers the last unlocked unit, which later anchors the locked label.
            unlockTemp = yokeUnitObj;
        }

        // The tip label shows only when no unlocked entries were drawn.
        if (activeCnt > 0)
        {
            m_LockYokeTipsLabel.gameObject.SetActive(false);
        }
        else
        {
            m_LockYokeTipsLabel.gameObject.SetActive(true);
        }

        // Leftover children from earlier shows are hidden and renamed "-1" but kept for reuse.
        for (int i = activeCnt; i < m_UnlockYokeGrid.transform.childCount; i++)
        {
            var tempChild = m_UnlockYokeGrid.transform.GetChild(i);
            tempChild.gameObject.SetActive(false);
            tempChild.name = "-1";
        }
        m_UnlockYokeGrid.Reposition();

        activeCnt = 0;
        // Locked entries follow the unlocked ones. For example, with 5 rows and 2 unlocked, rows 2
        // to 4 fill lock-grid children 0 to 2.
        for (int i = m_UnlockYokeNum; i < m_NewStarSoulYokeList.Count; i++)
        {
            GameObject yokeUnitObj = null;
            FB_HunJiangJiBanBase tempHunJiangJiBan = m_NewStarSoulYokeList[i];
            if (activeCnt < m_LockYokeGrid.transform.childCount)
            {
                yokeUnitObj = m_LockYokeGrid.transform.GetChild(activeCnt).gameObject;
            }
            if (yokeUnitObj == null)
            {
                yokeUnitObj = GameObject.Instantiate(m_LockYokeUnit, m_LockYokeGrid.transform);
            }
            activeCnt++;
            yokeUnitObj.name = tempHunJiangJiBan.ID.ToString();
            yokeUnitObj.SetActive(true);
            SetYokeInfoUnit(yokeUnitObj.transform, tempHunJiangJiBan);
        }
        if (activeCnt > 0)
        {
            m_UnLockYokeTipsLabel.gameObject.SetActive(false);
        }
        else
        {
            m_UnLockYokeTipsLabel.gameObject.SetActive(true);
        }

        for (int i = activeCnt; i < m_LockYokeGrid.transform.childCount; i++)
        {
            var tempChild = m_LockYokeGrid.transform.GetChild(i);
            tempChild.gameObject.SetActive(false);
            tempChild.name = "-1";
        }
        m_LockYokeGrid.Reposition();
        // With no unlocked unit the label takes a fixed spot; otherwise it sits offset from the
        // last one, e.g. a unit at (0,-300,0) puts it at (-204,-450,0).
        if (unlockTemp == null)
        {
            m_LockYokeLabel.transform.localPosition = new Vector3(-204,40,0);
        }
        else
        {
            m_LockYokeLabel.transform.localPosition = unlockTemp.transform.localPosition + new Vector3(-204, -150, 0);
        }

        //重设ScrollView
        m_YokeScrollView.ResetPosition();
        // After ResetPosition, the view's transform and the panel clip offset are set back to
        // fixed values.
        m_YokeScrollView.transform.localPosition = new Vector3(0,-5,0);
        m_YokeScrollView.gameObject.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
    }

    void SetYokeInfoUnit(Transform trans, FB_HunJiangJiBanBase vData)
    {
        if (vData == null)
        {
            return;
        }

        UILabel mLabel = null;

        // A null record means the player has not activated this yoke.
        SMDHunJiangJiBanUnit UnitData = StarSoulData.GetYokeUnit(vData.ID);

        //名称
        Transform NameTrans = trans.Find("Name");
        if (NameTrans != null)
        {
            mLabel = NameTrans.GetComponent<UILabel>();
            string nameText = null;
            // Three string ids cover the not-active, all-in and active cases; the last two also
            // show the level, and the name is coloured by the row quality.
            if (UnitData == null)
            {
                nameText = StrDictionary.GetClientDictionaryString(2001093, new object[]
                {
                    ChatTool.SetTextColor(ColorManager.ItemQualityColor[vData.Quality], vData.Name),
                });
            }
            else if (UnitData.IsAllIn)
            {
                nameText = StrDictionary.GetClientDictionaryString(2001094, new object[]
                {
                    ChatTool.SetTextColor(ColorManager.ItemQualityColor[vData.Quality], vData.Name),
                    UnitData.Level,
                });
            }
            else
            {
                nameText = StrDictionary.GetClientDictionaryString(2001095, new object[]
                {
                    ChatTool.SetTextColor(ColorManager.ItemQualityColor[vData.Quality], vData.Name),
                    UnitData.Level,
                });
            }
            UIManager.SetLabel(mLabel, nameText);
        }

        //需要的魂魄
        Transform needTrans = trans.Find("Need");
        if (needTrans != null)
        {
            mLabel = needTrans.GetComponent<UILabel>();
            StringBuilder builder = new StringBuilder();
            FB_StarSoulUnitBase tempUnit = null;
            int id = -1;
            // Builds a list of member souls joined by "、", each formatted by a string id that
            // depends on quality. A quality outside 1 to 6 keeps the previous id, or -1 for the
            // first soul.
            for (int i = 0; i < vData.HunJiangIDListLength; i++)
            {
                if(vData.GetHunJiangIDList(i) > 0)
                {
                    tempUnit = FB_StarSoulUnitBaseProvider.Instance.GetDataById(vData.GetHunJiangIDList(i));

                    if (tempUnit != null)
                    {
                        switch (tempUnit.Quality)
                        {
                            case 1:
                                id = 2001201;
                                break;
                            case 2:
                                id = 2001202;
                                break;
                            case 3:
                                id = 2001203;
                                break;
                            case 4:
                                id = 2001204;
                                break;
                            case 5:
                                id = 2001205;
                                break;
                            case 6:
                                id = 2001206;
                                break;
                        }
                        builder.Append(StrDictionary.GetClientDictionaryString(id, new object[]
                        {
                            tempUnit.Name,
                        }) + "、");
                    }
                }
            }
            // Drops the separator left after the last name.
            builder.Remove(builder.Length - 1, 1);
            UIManager.SetLabel(mLabel, StrDictionary.GetClientDictionaryString(2001096, new object[]
            {
                builder.ToString(),
            }));
        }
        //属性
        Transform attrTrans = trans.Find("Attr");
        if (attrTrans != null)
        {
            // The level-up row key is ID*100 + level, with level 1 when the yoke is not active;
            // for example, ID 12 at level 3 gives 1203.
            int tempIndex = 1;
            bool isAllIn = false;
            if (UnitData != null)
            {
                if(UnitData.IsAllIn)
                {
                    isAllIn = true;
                }
                tempIndex = UnitData.Level;
            }
            FB_HunJiangJiBanLevelUp tempData = FB_HunJiangJiBanLevelUpProvider.Instance.GetDataById(vData.ID * 100 + tempIndex);
            if (tempData == null)
            {
                // Returning here ends the whole method, so the skill section of this unit is not
                // rebuilt.
                return;
            }

            Transform child = null;
            for (int i = 0; i < attrTrans.childCount; i++)
            {
                child = attrTrans.GetChild(i);
                mLabel = child.GetComponent<UILabel>();
                // Child i shows attribute slot i; a negative attribute id hides that child.
                if (tempData.GetAttrIdList(i) < 0)
                {
                    child.gameObject.SetActive(false);
                }
                else
                {
                    child.gameObject.SetActive(true);
                    UIManager.SetLabel(mLabel, UITool.GetFormatAttrName(tempData.GetAttrIdList(i)));
                    int tempValue = 0; 
                    tempValue = tempData.GetAttrValueList(i);
                    // When the yoke is all-in, the ShangZhen bonus is added unless it is -1; for
                    // example, 100 + 20 shows as "+" with the formatted 120.
                    if (isAllIn && vData.GetShangZhenAttrValList(i) != -1)
                    {
                        tempValue += vData.GetShangZhenAttrValList(i);
                    }
                    mLabel = child.GetChild(0).gameObject.GetComponent<UILabel>();
                    string attrStr = UIManager.GetAttrValueTxt(tempValue, (Shark.EPropertyType)tempData.GetAttrIdList(i));
                    UIManager.SetLabel(mLabel, "+" + attrStr);
                }
            }
        }
        //技能
        Transform skillTrans = trans.Find("Skill/grid");
        if (skillTrans != null)
        {
            GameObject skillUnitObj = null;
            if (skillTrans.transform.childCount > 0)
            {
                // Destroy is deferred to the end of the frame, so the indices stay valid while old
                // units are removed and new ones are added after them.
                for (int i = 0; i < skillTrans.transform.childCount; i++)
                {
                    GameObject.Destroy(skillTrans.transform.GetChild(i).gameObject);
                }
            }
            
            for (int i = 0; i < vData.SkillIDListLength; i++)
            {
                if (vData.GetSkillIDList(i) != -1)
                {
                    skillUnitObj = GameObject.Instantiate(m_UnlockYokeSkillUnit, skillTrans.transform);
                    skillUnitObj.name = "" + vData.GetSkillIDList(i);
                    skillUnitObj.AddComponent<UIDragScrollView>().scrollView = m_YokeScrollView;
                    FB_HunJiangJiBanSkill tempSkillData = FB_HunJiangJiBanSkillProvider.Instance.GetDataById(vData.GetSkillIDList(i));
                    if (tempSkillData == null)
                    {
                        // A missing skill row ends the method, leaving the unit just created
                        // without JiBanSkill setup and the later skills unbuilt.
                        return;
                    }
                    FB_PassiveSkillBase passiveData = FB_PassiveSkillBaseProvider.Instance.GetDataById(tempSkillData.PassiveSkillID);
                    if (passiveData == null)
                    {
                        return;
                    }

                    //等级 + 5 为解锁技能
                    SMDHunJiangJiBanUnit tempUnitData = StarSoulData.GetYokeUnit(vData.ID);
                    int tempLevel = 0;
                    if (tempUnitData != null)
                    {
                        if(tempUnitData.IsAllIn)
                        {
                            tempLevel = tempUnitData.Level + 5;
                        }
                        else
                        {
                            tempLevel = tempUnitData.Level;
                        }
                    }

                    JiBanSkill com = CheckAndAddComp<JiBanSkill>(skillUnitObj);
                    skillList.Add(com);
                    // The second argument is true when tempLevel is 0 or below, meaning the skill
                    // is locked.
                    com.InitSkill(passiveData.Icon , tempLevel <= 0 , vData.ID , passiveData.Name , tempLevel);
                }
            }
        }
        
    }

    void SetStarSoulYokeListOrder(List<FB_HunJiangJiBanBase> vList)
    {
        // The ordered list and the unlocked count are rebuilt from scratch on each call.
        m_NewStarSoulYokeList.Clear();
        m_UnlockYokeNum = 0;
        //排序，激活的羁绊优先显示，未激活的按品质显示

        List<FB_HunJiangJiBanBase> lockList = new List<FB_HunJiangJiBanBase>();
        List<FB_HunJiangJiBanBase> activeList = new List<FB_HunJiangJiBanBase>();
        List<FB_HunJiangJiBanBase> allInList = new List<FB_HunJiangJiBanBase>();
        //先将三种情况的分类
        for (int i = 0; i < vList.Count; i++)
        {
            int nCurCombaineList = 0;
            bool isActive = false;
            int onBattleHunJiangCount = 0;
            // Scanning stops at the first negative id. Positive ids count as members, and an id
            // counts as on battle when IsHunJiangOnBattle does not return -1.
            for (int j = 0; j < vList[i].HunJiangIDListLength; j++)
            {
                if (vList[i].GetHunJiangIDList(j) < 0)
                {
                    break;
                }
                if (vList[i].GetHunJiangIDList(j) > 0)
                {
                    nCurCombaineList++;
                }
                if (StarSoulData.IsHunJiangOnBattle(vList[i].GetHunJiangIDList(j)) != -1)
                {
                    onBattleHunJiangCount++;
                }
            }
            if (StarSoulData.GetYokeUnit(vList[i].ID) != null)
            {

                isActive = true;
            }
            // All-in needs an active record and every member on battle. For example, 3 members
            // with 3 on battle is all-in, while 2 on battle is only active.
            if (nCurCombaineList == onBattleHunJiangCount && isActive)
            {
                allInList.Add(vList[i]);
                m_UnlockYokeNum++;
            }
            else if (isActive)
            {
                activeList.Add(vList[i]);
                m_UnlockYokeNum++;
            }
            else
            {
                lockList.Add(vList[i]);
            }
        }
        //将三种情况进行排序
        if (allInList.Count > 0)
        {
            // Each group is sorted on its own with CompareYokeUnit and then appended all-in,
            // active, locked, so the group order always wins over the comparer.
            allInList.Sort((x, y) => 
            {
                return StarSoulData.CompareYokeUnit(x, y);
            });
            m_NewStarSoulYokeList.AddRange(allInList);
        }

        if (activeList.Count > 0)
        {
            activeList.Sort((x, y) => 
            {
                return StarSoulData.CompareYokeUnit(x, y);
            });

            m_NewStarSoulYokeList.AddRange(activeList);
        }
        if (lockList.Count > 0)
        {
            lockList.Sort((x, y) => 
            {
                return StarSoulData.CompareYokeUnit(x, y);
            });
            m_NewStarSoulYokeList.AddRange(lockList);
        }
    }
    #endregion
    

    #region 按钮事件
    void OnCloseBtnClick()
    {
        // Closing is ignored while any skill tip is open.
        for (int i = 0; i<skillList.Count; i++)
        {
            if (skillList[i].IsShowSkillTips)
            {
                return;
            }
        }

        // The close animation runs first; its callback then deactivates the panel.
        UIAnimationUtil.CommonCloseUI(gameObject, CloseYokeInfoPanel);
    }

    void CloseYokeInfoPanel()
    {
        gameObject.SetActive(false);
    }
    #endregion
}
