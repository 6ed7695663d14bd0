/*
 * Builds the talent-tree page of the JiLing screen. It has ten node slots, each with an icon, a
 * background, an unlock-effect holder and a red dot, plus a button that lists summed attributes.
 * Awake first wires the nodes to the objects in the attribute list. It then sends the server the
 * open nodes that have not played their unlock effect, refreshes the percent label and red dots,
 * and greys out locked icons. Later events redraw red dots, icon colours and the label. Clicking a
 * node opens its sub-panel only when that node is open and its unlock effect has been recorded in
 * PlayList.
 */
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 吉灵养成天赋树
/// </summary>
public class JiLingTreeUILogic:ComponentBase
{
    /// <summary>
    /// Values are 1-based slot numbers. They are passed to TreeFuncOpen, matched against PlayList
    /// and, minus 1, used as array indexes. Slots 2, 3, 6 and 7 have no entry and are wired to the
    /// not-open tip in InitSpec.
    /// </summary>
    private enum JLTreeFuncOpen
    {
        AllAttr =1,    //全属性
        JingJie = 4,    //境界
        QiLing = 5,     //器灵
        TianMing = 8,   //天命
        WuHun = 9,      //武魂
        ZuoQi = 10       //坐骑，暂未开启
    }

    /// <summary>
    /// Each of these arrays holds one entry per slot, indexed by slot number minus 1 (slot 1 is
    /// index 0), and InitSpec fills them.
    /// </summary>
    private GameObject[] m_RedPointArr = new GameObject[10];
    private UISprite[] m_AllBgSprite = new UISprite[10];
    private UISprite[] m_AllIconSprite = new UISprite[10];
    private GameObject[] m_AllEffect = new GameObject[10];
    private GameObject m_AllArri, m_JingJie, m_QiLing, m_TianMing, m_WuHun, m_ZuoQi;
    private GameObject m_AttrBtn;
    private UILabel m_AttrPerLabel;
    /// <summary>
    /// Read from the global player data pool on every access, so each refresh sees the current
    /// data.
    /// </summary>
    private JiLingData mJiLingData { get { return GameManager.gameManager.PlayerDataPool.JiLingData ; } }
    /// <summary>
    /// Only written in Update.
    /// </summary>
    float m_Timer = -1;

    /// <summary>
    /// Parallel lists that AttrBtnOnClick rebuilds on each click: attribute id at index i, summed
    /// value at the same index in nAllAttrNum.
    /// </summary>
    List<int> nAllAttr;
    List<long> nAllAttrNum;
    bool IsPlaying = false;

    /// <summary>
    /// InitSpec must run first because every later step reads the arrays it fills. PlayEffect runs
    /// before IniticonState, so newly unlocked nodes are greyed by IniticonState and turned white
    /// only when the one-second coroutine started by PlayEffect finishes.
    /// </summary>
    public override void Awake()
    {
        InitSpec();
        PlayEffect();
        UpdateAttr();
        UpdateRedPoint();
        IniticonState();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        // While IsPlaying is true, m_Timer accumulates frame time; otherwise it is reset to 0 on
        // every frame.
        if (IsPlaying)
            m_Timer += Time.deltaTime;
        else
            m_Timer = 0;
    }

    //注册事件
    public override void OnEnable()
    {
        // These handlers redraw red dots, whiten icons for PlayList entries and refresh the
        // percent label whenever JiLing data raises the matching events.
        CEventManager.Instance.RegisterEvent(EEventType.Event_JiLingRedPoint, UpdateRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_JLTreeIconState, UpdateTreeIconState);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateJLAttrPer, UpdateAttr);
    }

    public override void OnDisable()
    {
        // Removes exactly the three handlers that OnEnable registers.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JiLingRedPoint, UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JLTreeIconState, UpdateTreeIconState);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateJLAttrPer, UpdateAttr);
    }

    /// <summary>
    /// 初始化天赋按钮
    /// </summary>
    void InitSpec()
    {
        // Expected layout of m_lstGameObj: indexes 0–9 are the ten node objects (slot = index +
        // 1), 10 is the attribute-list button, and 11–20 are the red dots. Each node needs
        // children at "Bg", "Bg/Icon" and "Bg/Effect".
        AttributeList m_AttrList = GetAttrList();

        m_AllArri = m_AttrList.m_lstGameObj[0];
        m_JingJie = m_AttrList.m_lstGameObj[3];
        m_QiLing = m_AttrList.m_lstGameObj[4];
        m_TianMing = m_AttrList.m_lstGameObj[7];
        m_WuHun = m_AttrList.m_lstGameObj[8];
        m_ZuoQi = m_AttrList.m_lstGameObj[9];
        m_AttrBtn = m_AttrList.m_lstGameObj[10];

        for (int i = 0; i < m_RedPointArr.Length; i++)
        {
            // Red dot i is list entry 11 + i, so slot 1 uses entry 11 and slot 10 uses entry 20.
            m_RedPointArr[i] = m_AttrList.m_lstGameObj[11 + i];
        }

        for (int i = 0; i < m_AllIconSprite.Length; i++)
        {
            m_AllIconSprite[i] = m_AttrList.m_lstGameObj[i].transform.Find("Bg/Icon").GetComponent<UISprite>();
        }

        for (int i = 0; i < m_AllBgSprite.Length; i++)
        {
            m_AllBgSprite[i] = m_AttrList.m_lstGameObj[i].transform.Find("Bg").GetComponent<UISprite>();
        }

        for (int i = 0; i < m_AllEffect.Length; i++)
        {
            m_AllEffect[i] = m_AttrList.m_lstGameObj[i].transform.Find("Bg/Effect").gameObject;
        }

        //点击按钮事件
        m_AllArri.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => AllAttrBtnOnClick()));
        m_JingJie.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => JingJieBtnOnClick()));
        m_QiLing.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => QiLingBtnOnClick()));
        m_TianMing.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => TianMingBtnOnClick()));
        m_WuHun.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => WuHunBtnOnClick()));
        m_ZuoQi.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => ZuoQiBtnOnClick()));
        m_AttrBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => AttrBtnOnClick()));

        // Nodes at list indexes 1, 2, 5 and 6 have no enum slot and only play the click sound and
        // show the not-open tip.
        m_AttrList.m_lstGameObj[1].GetComponent<UIButton>().onClick.Add(new EventDelegate(() => FunctionBaseNoOpen()));
        m_AttrList.m_lstGameObj[2].GetComponent<UIButton>().onClick.Add(new EventDelegate(() => FunctionBaseNoOpen()));
        m_AttrList.m_lstGameObj[5].GetComponent<UIButton>().onClick.Add(new EventDelegate(() => FunctionBaseNoOpen()));
        m_AttrList.m_lstGameObj[6].GetComponent<UIButton>().onClick.Add(new EventDelegate(() => FunctionBaseNoOpen()));

        // The percent label sits under the all-attribute node at index 0.
        m_AttrPerLabel = m_AllArri.transform.Find("Bg/Label/Label").GetComponent<UILabel>();
    }

    void UpdateAttr()
    {
        // AddAttrPercent is in units of 1/10000. For example, 1500 / 10000 × 100 = 15, shown as
        // "15%". The label is left as it is when no row matches Attrper.
        FB_JiLingAttrPercentLevelUp itemInfo = FB_JiLingAttrPercentLevelUpProvider.Instance.GetDataById(mJiLingData.Attrper);
        if(itemInfo != null)
        {
            UIManager.SetLabel(m_AttrPerLabel, StrDictionary.GetClientDictionaryString(30050044, (itemInfo.AddAttrPercent / 10000.0f * 100.0f) + "%"));
        }
    }

    /// <summary>
    /// 更新红点
    /// </summary>
    void UpdateRedPoint()
    {
        // All ten dots are hidden first, so only the five enum slots below can be shown. The other
        // slots always stay hidden.
        for (int i = 0; i < m_RedPointArr.Length; i++)
        {
            m_RedPointArr[i].SetActive(false);
        }

        bool qiling;
        qiling = mJiLingData.QiLiCanLevelUp() || mJiLingData.QiLiCanGongMing() || mJiLingData.QiLingDec();
        m_RedPointArr[(int)JLTreeFuncOpen.QiLing - 1].SetActive(qiling);

        bool tianming;
        tianming = mJiLingData.TianMingDecom() || mJiLingData.BTianMingEnough();
        m_RedPointArr[(int)JLTreeFuncOpen.TianMing - 1].SetActive(tianming);

        bool wuhun;
        wuhun = mJiLingData.CheckWuHunRedPoint();
        m_RedPointArr[(int)JLTreeFuncOpen.WuHun - 1].SetActive(wuhun);

        bool jingjie;
        jingjie = mJiLingData.CheckJingJieRedPoint();
        m_RedPointArr[(int)JLTreeFuncOpen.JingJie - 1].SetActive(jingjie);

        bool attr;
        attr = mJiLingData.HasEnoughAddAttrItem();
        m_RedPointArr[(int)JLTreeFuncOpen.AllAttr - 1].SetActive(attr);
    }

    /// <summary>
    /// Dims every icon and background to black, then whitens the slots listed in PlayList. Each
    /// PlayList entry must be between 1 and 10 to index the arrays.
    /// </summary>
    void IniticonState()
    {
        for (int i = 0; i < m_AllIconSprite.Length; i++)
        {
            m_AllIconSprite[i].color = Color.black;
        }

        for (int i = 0; i < m_AllBgSprite.Length; i++)
        {
            m_AllBgSprite[i].color = Color.black;
        }

        for (int i = 0; i < mJiLingData.PlayList.Count; i++)
        {
            m_AllBgSprite[mJiLingData.PlayList[i] - 1].color = Color.white;
            m_AllIconSprite[mJiLingData.PlayList[i] - 1].color = Color.white;
        }
    }

    void PlayEffect()
    {
        // Row i of the tree table stands for slot i + 1. The list collects open rows whose slot is
        // not in PlayList yet, so it has to stay within ten entries to fit the arrays.
        List<int> Tab = new List<int>();
        List<FB_JiLingTreeBase> listData = FB_JiLingTreeBaseProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].IsOpen)
            {
                if (mJiLingData.PlayList.Contains(i + 1))
                    continue;
                else
                    Tab.Add(i + 1);
            }
        }

        // The message is sent even when Tab is empty.
        CG_PlayEffect mPlayEffect = new CG_PlayEffect();
        mPlayEffect.TabId = Tab;
        NetWorkHelper.Instance.SendMessage(mPlayEffect);

        for (int i = 0; i < Tab.Count; i++)
        {
            if (mJiLingData.PlayList.Contains(Tab[i]))
                continue;
            else if (m_AllEffect[Tab[i] - 1].transform.childCount <= 0)
            {
                // For each newly opened slot whose effect holder has no children yet, the icon
                // turns white after one second and the unlock effect is created under that holder.
                // The child-count check keeps a second effect from being stacked on a holder that
                // already has one.
                StartCoroutineManager.inst.StartCoroutine(DelayChangeIconState(Tab[i] - 1));
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_JLpeiyang_jiesuo_01", m_AllEffect[Tab[i] - 1], 0, "WS_UI_JLpeiyang_jiesuo_01", 2200);
            }
        }
    }

    void FunctionBaseNoOpen()
    {
        // Plays the shared click sound and shows the same tip that TreeBtnOnClick uses for locked
        // nodes.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        MessageTipManager.ShowTips(30050045);
    }

    /// <summary>
    /// 天赋按钮点击事件
    /// </summary>
    void TreeBtnOnClick(JLTreeFuncOpen mType)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        int showId = -1;

        // Open nodes pick their panel id from the slot. A panel is shown only if the slot is also
        // in PlayList, so an open node whose unlock effect is not yet recorded does nothing on
        // click.
        if (mJiLingData.TreeFuncOpen((int)mType))
        {
            switch (mType)
            {
                case JLTreeFuncOpen.AllAttr:
                    showId = (int)UIDef.JiLingTreeUIAttrAddPanel;
                    break;
                case JLTreeFuncOpen.JingJie:
                    showId = (int)UIDef.JiLingTreeUIJingJiePanel;
                    break;
                case JLTreeFuncOpen.QiLing:
                    showId = (int)UIDef.JiLingTreeUIQiLingPanel;
                    break;
                case JLTreeFuncOpen.TianMing:
                    showId = (int)UIDef.JiLingTreeUITianMingPanel;
                    break;
                case JLTreeFuncOpen.WuHun:
                    showId = (int)UIDef.JiLingTreeUIWuHunPanel;
                    break;
                case JLTreeFuncOpen.ZuoQi:
                    break;
            }

            if (mJiLingData.PlayList.Contains((int)mType))
            {
                UIManager.ShowUI(showId);
                return;
            }
        }
        else
        {
            MessageTipManager.ShowTips(30050045);
        }
    }

    /// <summary>
    /// Started by PlayEffect. Whitens slot index Id (0-based) one second later, in time with the
    /// unlock effect.
    /// </summary>
    IEnumerator DelayChangeIconState(int Id)
    {
        yield return new WaitForSeconds(1.0f);
        m_AllBgSprite[Id].color = Color.white;
        m_AllIconSprite[Id].color = Color.white;
    }


    /// <summary>
    /// Only whitens slots in PlayList and never darkens any, so a slot leaving PlayList keeps its
    /// colour until IniticonState runs again.
    /// </summary>
    void UpdateTreeIconState()
    {
        for (int i = 0; i < mJiLingData.PlayList.Count; i++)
        {
            m_AllBgSprite[mJiLingData.PlayList[i] - 1].color = Color.white;
            m_AllIconSprite[mJiLingData.PlayList[i] - 1].color = Color.white;
        }
    }

    /// <summary>
    /// Each node handler plays the click sound, then hands its slot to TreeBtnOnClick.
    /// </summary>
    void AllAttrBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        TreeBtnOnClick(JLTreeFuncOpen.AllAttr);
    }

    void JingJieBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        TreeBtnOnClick(JLTreeFuncOpen.JingJie);
    }

    void QiLingBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        TreeBtnOnClick(JLTreeFuncOpen.QiLing);
    }

    void TianMingBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        TreeBtnOnClick(JLTreeFuncOpen.TianMing);
    }

    void WuHunBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        TreeBtnOnClick(JLTreeFuncOpen.WuHun);
    }

    void ZuoQiBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        TreeBtnOnClick(JLTreeFuncOpen.ZuoQi);
    }

    /// <summary>
    /// Sums attributes from every trained source into nAllAttr/nAllAttrNum and shows them in a tip.
    /// Each click starts from new lists.
    /// </summary>
    void AttrBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        nAllAttr = new List<int>();
        nAllAttrNum = new List<long>();
        Dictionary<int, int> mDicAllAttrList = new Dictionary<int, int>();

        // The WuHun level row adds its pairs, skipping ids below 0 and summing repeated ids in the
        // dictionary.
        FB_JiLingWuHunLevelUp minfo = FB_JiLingWuHunLevelUpProvider.Instance.GetDataById(mJiLingData.WuHunLevel);
        if (minfo != null)
        {
            for (int j = 0; j < minfo.AttrIDListLength; j++)
            {
                if (minfo.GetAttrIDList(j) >= 0)
                {
                    if(!mDicAllAttrList.ContainsKey(minfo.GetAttrIDList(j)))
                    {
                        mDicAllAttrList.Add(minfo.GetAttrIDList(j), minfo.GetAttrValueList(j));
                    }
                    else
                    {
                        mDicAllAttrList[minfo.GetAttrIDList(j)] += minfo.GetAttrValueList(j);
                    }
                }
            }
        }

        for (int k = 0; k < mJiLingData.WuHunAttrList.Count; k++)
        {
            // Entry k of WuHunAttrList scales row k + 1, in units of 1/10000 with integer
            // truncation. For example, AttrValue 500 with entry 2500 gives 500 × 2500 / 10000 =
            // 125. Missing rows are skipped.
            FB_JiLingWuHunNingHun blInfo = FB_JiLingWuHunNingHunProvider.Instance.GetDataById(k + 1);
            if(blInfo != null)
            {
                if(!mDicAllAttrList.ContainsKey(blInfo.AttrId))
                {
                    mDicAllAttrList.Add(blInfo.AttrId, blInfo.AttrValue * mJiLingData.WuHunAttrList[k] / 10000);
                }
                else
                {
                    mDicAllAttrList[blInfo.AttrId] += blInfo.AttrValue * mJiLingData.WuHunAttrList[k] / 10000;
                }
            }
        }

        // The dictionary is copied into the parallel lists. Every later source merges by searching
        // the list linearly, either adding a new id or adding to the existing value.
        nAllAttr.AddRange(mDicAllAttrList.Keys);

        for (int i = 0; i < nAllAttr.Count; i++)
        {
            nAllAttrNum.Add(mDicAllAttrList[nAllAttr[i]]);
        }

        for (int i = 0; i < 3; i++)
        {
            // Three QiLing slots are read. Row ids are slot × 10000 + level, so slot 2 at level 7
            // reads row 20007. Only the first two attribute pairs of each level-up and GongMing
            // row are used.
            FB_JiLingQiLingLevelUp fInfo = FB_JiLingQiLingLevelUpProvider.Instance.GetDataById((i + 1) * 10000 + mJiLingData.GetQLLevelUpLevel(i + 1));
            if (fInfo != null)
            {
                for (int m = 0; m < 2; m++)
                {
                    if(!nAllAttr.Contains(fInfo.GetAttrIDList(m)))
                    {
                        nAllAttr.Add(fInfo.GetAttrIDList(m));
                        nAllAttrNum.Add(fInfo.GetAttrValueList(m));
                    }
                    else
                    {
                        for (int mm = 0; mm < nAllAttr.Count; mm++)
                        {
                            if(nAllAttr[mm] == fInfo.GetAttrIDList(m))
                            {
                                nAllAttrNum[mm] += fInfo.GetAttrValueList(m);
                            }
                        }
                    }
                }
            }

            FB_JiLingQiLingGongMing fbinfo = FB_JiLingQiLingGongMingProvider.Instance.GetDataById((i + 1) * 10000 + mJiLingData.GetQLGongMingLevel(i + 1));
            if (fbinfo != null)
            {
                for (int m = 0; m < 2; m++)
                {
                    if(!nAllAttr.Contains(fbinfo.GetAttrIDList(m)))
                    {
                        nAllAttr.Add(fbinfo.GetAttrIDList(m));
                        nAllAttrNum.Add(fbinfo.GetAttrValueList(m));
                    }
                    else
                    {
                        for (int mm = 0; mm < nAllAttr.Count; mm++)
                        {
                            if (nAllAttr[mm] == fbinfo.GetAttrIDList(m))
                            {
                                nAllAttrNum[mm] += fbinfo.GetAttrValueList(m);
                            }
                        }
                    }
                }
            }
        }

        // Destiny and JingJie rows merge all their pairs. Unlike the WuHun level row, they do not
        // skip negative ids.
        FB_JiLingDestinyLevelUp pinfo = FB_JiLingDestinyLevelUpProvider.Instance.GetDataById(mJiLingData.DestinyLevel);
        if (pinfo != null)
        {
            for (int j = 0; j < pinfo.AttrIDListLength; j++)
            {
                if (!nAllAttr.Contains(pinfo.GetAttrIDList(j)))
                {
                    nAllAttr.Add(pinfo.GetAttrIDList(j));
                    nAllAttrNum.Add(pinfo.GetAttrValueList(j));
                }
                else
                {
                    for (int jj = 0; jj < nAllAttr.Count; jj++)
                    {
                        if(nAllAttr[jj] == pinfo.GetAttrIDList(j))
                        {
                            nAllAttrNum[jj] += pinfo.GetAttrValueList(j);
                        }
                    }
                }
            }
        }

        FB_JiLingJingJie finfo = FB_JiLingJingJieProvider.Instance.GetDataById(mJiLingData.JingJieLevel);
        if (finfo != null)
        {
            for (int j = 0; j < finfo.AttrIDListLength; j++)
            {
                if (!nAllAttr.Contains(finfo.GetAttrIDList(j)))
                {
                    nAllAttr.Add(finfo.GetAttrIDList(j));
                    nAllAttrNum.Add(finfo.GetAttrValueList(j));
                }
                else
                {
                    for (int jj = 0; jj < nAllAttr.Count; jj++)
                    {
                        if (nAllAttr[jj] == finfo.GetAttrIDList(j))
                        {
                            nAllAttrNum[jj] += finfo.GetAttrValueList(j);
                        }
                    }
                }
            }
        }

        //显示详细属性
        List<string> mName = new List<string>();
        List<string> mNum = new List<string>();
        string str = "";
        for (int i = 0; i < nAllAttr.Count; i++)
        {
            mName.Add(StrDictionary.GetClientDictionaryString(nAllAttr[i]));
            // These listed attribute ids are shown as percents in 1/10000 units (350 becomes
            // "3.5%"). All other ids show the raw summed value.
            if(nAllAttr[i] == 11 || nAllAttr[i] == 95 || nAllAttr[i] == 4 || nAllAttr[i] == 8 || nAllAttr[i] == 47 || (nAllAttr[i] >= 206 && nAllAttr[i] <= 208))
            {
                str = (nAllAttrNum[i] / 10000.0f * 100.0f) + "%";
                mNum.Add(str);
            }
            else
            {
                mNum.Add(nAllAttrNum[i].ToString());
            }
        }
        string Title = StrDictionary.GetClientDictionaryString(2030153);

        // The tip is shown at a fixed local position, with names and values matched by index.
        TipsManager.Instance.ShowAttrTips(new Vector3(-380, -130, 0), mName, mNum, Title);
    }

    /// <summary>
    /// Shows i as a percent in 1/10000 units only when j is 206–208. For example, i = 2000 gives
    /// "20%". Otherwise it returns i as plain text.
    /// </summary>
    string SetPersentStr(int i ,int j)
    {
        string str = "";
        if(j >= 206 && j <= 208)
        {
            str = (i / 10000.0f * 100.0f) + "%";
        }
        else
        {
            str = i.ToString();
        }

        return str;
    }
}
