using System;
using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Mission;
using Games.MainCityMap;
using DataTable;
using Games.GameModule.Avata;
using Games.ActivityModule;
using Games.SystemOpenModule;


public class NPCHeadInfo : BaseHeadInfo
{
    public UILabel m_LabelName = null;
    public UILabel m_labelTitle = null;
    public UISprite m_spriteTitle = null;
    public GameObject m_titleEffectPoint = null;
    public UISpriteAnimation m_titleEffectAnimation = null;
    public UISprite m_effectSprite = null;
    public UILabel m_timelabel = null;
    public GameObject m_MissionBoard = null;
    public UISprite missionSp = null;
    public UILabel m_OwnerName = null;
    public UILabel m_ChameName = null;
    public UILabel m_RealName = null;
    public UISprite m_RedHp = null;
    public UISprite m_WhiteHp = null;
    public GameObject m_BloodObj = null;
    /// <summary>
    /// Countdown end, in the same units as ServerTimeHelper.CurServerTime. Any negative value,
    /// including the initial -1, means no countdown is running.
    /// </summary>
    public long EndTime = -1;

    public UILabel m_ScenePoint = null;
    public GameObject m_HeadInfo = null;

    /// <summary>
    /// Effect prefix applied last. UpdateTitle compares against it so the atlas and namePrefix are
    /// only reassigned when the effect actually changes.
    /// </summary>
    private string effectName = "";
    /// <summary>
    /// Active state of m_HeadInfo saved by SetHeadInfoState(false) and restored on show. It starts
    /// true, so a show with no earlier hide activates the head info.
    /// </summary>
    private bool m_OriginState = true;
    /// <summary>
    /// Stays null until InitAttr runs and acts as its run-once guard.
    /// </summary>
    private AttributeList m_AttriList = null;

    public BillBoard m_BillBoard = null;
    public UISprite m_jingJie = null;

    string constStr1 = "-1";
    string constStr2 = "-1";
    Vector2 constVector1 = new Vector3(0, 105, 0);
    Vector2 constVector2 = new Vector3(0, 80, 0);

    enum ENpcHeadIconType
    {
        Type_MissionCompleted,
        Type_MissionAccepte,
        Type_MissionDosing,
        Type_CombatState
    }

    /// <summary>
    /// Resolves the widget fields before OnEnable runs, so that enable logic can use them.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        OnEnable();
    }

    /// <summary>
    /// Slots 0 and 1 are read without a null check and must exist. Slots 4 to 14 are optional and
    /// leave their field untouched when empty, and slots 2 and 3 are not read here. m_spriteTitle
    /// and m_titleEffectPoint are never assigned here, so they must already be set for UpdateTitle.
    /// </summary>
    public virtual void InitAttr()
    {
        if (m_AttriList == null)
        {
            m_AttriList = this.GetAttrList();
            m_LabelName = m_AttriList.m_lstGameObj[0].GetComponent<UILabel>();
            m_labelTitle = m_AttriList.m_lstGameObj[1].GetComponent<UILabel>();

            if (m_AttriList.m_lstGameObj[4] != null)
            {
                m_timelabel = m_AttriList.m_lstGameObj[4].GetComponent<UILabel>();
            }

            if (m_AttriList.m_lstGameObj[5] != null)
            {
                m_MissionBoard = m_AttriList.m_lstGameObj[5];
                missionSp = m_MissionBoard.GetComponent<UISprite>();
            }

            if (m_AttriList.m_lstGameObj[6] != null)
            {
                m_OwnerName = m_AttriList.m_lstGameObj[6].GetComponent<UILabel>();
            }

            if (m_AttriList.m_lstGameObj[7] != null)
            {
                m_ChameName = m_AttriList.m_lstGameObj[7].GetComponent<UILabel>();
            }
            if (m_AttriList.m_lstGameObj[8] != null)
            {
                m_RealName = m_AttriList.m_lstGameObj[8].GetComponent<UILabel>();
            }
            if (m_AttriList.m_lstGameObj[9] != null)
            {
                m_RedHp = m_AttriList.m_lstGameObj[9].GetComponent<UISprite>();
            }
            if (m_AttriList.m_lstGameObj[10] != null)
            {
                m_WhiteHp = m_AttriList.m_lstGameObj[10].GetComponent<UISprite>();
            }
            if (m_AttriList.m_lstGameObj[11] != null)
            {
                m_BloodObj = m_AttriList.m_lstGameObj[11];
            }
            if (m_AttriList.m_lstGameObj[12] != null)
            {
                m_ScenePoint = m_AttriList.m_lstGameObj[12].GetComponent<UILabel>();
            }
            if (m_AttriList.m_lstGameObj[13] != null)
            {
                m_HeadInfo = m_AttriList.m_lstGameObj[13];
            }
            if (m_AttriList.m_lstGameObj[14] != null)
            {
                m_jingJie = m_AttriList.m_lstGameObj[14].GetComponent<UISprite>();
            }
        }
    }

    /// <summary>
    /// Robots show the realm sprite, and its width shifts the name right. With a width of 40 the
    /// name sits at x = -10; non-robots get width 0 and the name sits at x = -30. A visible icon
    /// goes left of the name: with a name width of 100 it lands at x = -95, y = 5.
    /// </summary>
    public void UpdateJingJie(bool IsRobot, Shark.eBigLevel RealmLevel = Shark.eBigLevel._Eb_01_Chu)
    {
        if (m_jingJie == null)
            return;

        float JingJieWidth = 0.0f;
        if (IsRobot == true)
        {
            if (m_jingJie.gameObject.activeSelf == false)
            {
                m_jingJie.gameObject.SetActive(true);
            }
            m_jingJie.spriteName = UITool.GetJingJieSprite((int)RealmLevel);
            JingJieWidth = m_jingJie.width;
        }
        else
        {
            //非机器人
            if (m_jingJie.gameObject.activeSelf == true)
            {
                m_jingJie.gameObject.SetActive(false);
            }
        }
        if (m_LabelName != null)
        {
            float Namewidth = m_LabelName.GetComponent<UIWidget>().localSize.x;
            m_LabelName.transform.localPosition = new Vector3(JingJieWidth / 2 - 30, 0, 0);
            if (m_jingJie.gameObject.activeSelf == true)
            {
                m_jingJie.transform.localPosition = new Vector3(-Namewidth / 2 - 45, 5, 0);
            }
        }
    }

    /// <summary>
    /// Clears the cached widget references after the base teardown and OnDisable have run.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();

        m_LabelName = null;
        m_labelTitle = null;
        m_titleEffectPoint = null;
        m_timelabel = null;
        m_MissionBoard = null;
        missionSp = null;
        m_OwnerName = null;
        m_ChameName = null;
        m_RealName = null;
        m_RedHp = null;
        m_WhiteHp = null;
        m_BloodObj = null;
        m_ScenePoint = null;
        m_BillBoard = null;

    }

    /// <summary>
    /// Each call recomputes the countdown label from EndTime.
    /// </summary>
    public void MyUpdate()
    {
        UpdateTime();
    }

    /// <summary>
    /// The label text and colour are always set and the label placed at y = 50. Type 0 shows the
    /// text label and hides the sprite and the effect. Any other type hides the label and places
    /// the sprite at y = 100, with the effect point 25 units to its right. With a null title base,
    /// only the sprite and the effect are hidden. UpdateTopPostion runs at the end in every case.
    /// </summary>
    public void UpdateTitle(Shark.FB_TitleBase vTitleBase, string strName, int nQuality)
    {
        m_labelTitle.text = strName;
        Vector3 v3 = m_labelTitle.GetComponent<UIWidget>().localSize;
        m_labelTitle.transform.localPosition = new Vector3(0, 50, 0);
        UIManager.Set1stLevelUILabelColorByQuality(m_labelTitle, nQuality);

        if (vTitleBase != null)
        {
            if (vTitleBase.Type == 0)
            {
                if (!m_labelTitle.gameObject.activeSelf)
                {
                    m_labelTitle.gameObject.SetActive(true);
                }
                if (m_spriteTitle.gameObject.activeSelf)
                {
                    m_spriteTitle.gameObject.SetActive(false);
                }

                if(m_titleEffectPoint.gameObject.activeSelf)
                {
                    m_titleEffectPoint.SetActive(false);
                }
            }
            else
            {
                if (m_labelTitle.gameObject.activeSelf)
                {
                    m_labelTitle.gameObject.SetActive(false);
                }

                if (!m_spriteTitle.gameObject.activeSelf)
                {
                    m_spriteTitle.gameObject.SetActive(true);
                }

                // Turned on here for every non-text title, then turned off again below when there
                // is no effect name.
                if (!m_titleEffectPoint.activeSelf)
                {
                    m_titleEffectPoint.SetActive(true);
                }

                m_spriteTitle.spriteName = vTitleBase.Icon;
                m_spriteTitle.transform.localPosition = new Vector3(0, 100, 0);
                m_titleEffectPoint.transform.localPosition = m_spriteTitle.transform.localPosition + new Vector3(25, 0);
                // An effect replaces the static sprite, and an empty effect name keeps the sprite
                // and hides the effect point.
                if (!string.IsNullOrEmpty(vTitleBase.EffectName))
                {
                    if (this.effectName != vTitleBase.EffectName)
                    {
                        UIManager.SetTitleAtlas(m_effectSprite, vTitleBase.AtlasId);
                        m_titleEffectAnimation.namePrefix = vTitleBase.EffectName;
                        this.effectName = vTitleBase.EffectName;
                    }

                    if (!m_titleEffectPoint.activeSelf)
                    {
                        m_titleEffectPoint.SetActive(true);
                    }

                    if (m_spriteTitle.gameObject.activeSelf)
                    {
                        m_spriteTitle.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if(m_titleEffectPoint.activeSelf)
                    {
                        m_titleEffectPoint.SetActive(false);
                    }
  
                    if (!m_spriteTitle.gameObject.activeSelf)
                    {
                        m_spriteTitle.gameObject.SetActive(true);
                    }
                }
            }
        }
        else
        {
            if (m_spriteTitle != null)
            {
                m_spriteTitle.gameObject.SetActive(false);
            }

            if (m_titleEffectPoint != null)
            {
                m_titleEffectPoint.gameObject.SetActive(false);
            }
        }
        UpdateTopPostion();
    }
    /// <summary>
    /// Sets the outline colour of the name and, if present, of the owner label. m_LabelName must be
    /// set.
    /// </summary>
    public void SetNameOutLineColor(Color vNameColor, Color vOwnerName)
    {
        m_LabelName.effectColor = vNameColor;
        if (m_OwnerName != null)
        {
            m_OwnerName.effectColor = vOwnerName;
        }
    }

    /// <summary>
    /// Empty strings, "Nil" and "nil" count as no title, but other casings such as "NIL" are shown
    /// as text. With a title the board moves to y = 100, above the title label at 50; without one
    /// the label is emptied and the board drops to y = 50.
    /// </summary>
    public void UpdateMissionBoard(string strTitle)
    {
        if (string.IsNullOrEmpty(strTitle) == false && strTitle.Equals("Nil") == false && strTitle.Equals("nil") == false)
        {
            this.UpdateTitle(null, strTitle, 1);
            m_MissionBoard.transform.localPosition = new Vector3(0, 100, 0);
            return;
        }

        this.UpdateTitle(null, "", 1);
        m_MissionBoard.transform.localPosition = new Vector3(0, 50, 0);

    }
    /// <summary>
    /// The label is activated before UpdateTime runs, because UpdateTime skips an inactive label.
    /// m_timelabel must be set.
    /// </summary>
    public void SetTimeName(long nTime)
    {
        EndTime = nTime;
        if (!m_timelabel.gameObject.activeSelf)
        {
            m_timelabel.gameObject.SetActive(true);
        }
        UpdateTime();
    }

    /// <summary>
    /// Stops once the end time has passed, so the label keeps its last written text. For example,
    /// with EndTime at 1,065,000 and a current time of 1,000,000, the difference of 65,000 divided
    /// by 1000 passes 65 to SetTimeNameText.
    /// </summary>
    void UpdateTime()
    {
        if (EndTime < 0)
        {
            return;
        }
        if (EndTime <= ServerTimeHelper.CurServerTime)
        {
            return;
        }
        if (m_timelabel == null)
        {
            return;
        }
        if (!m_timelabel.gameObject.activeSelf)
        {
            return;
        }
        SetTimeNameText((int)((EndTime - ServerTimeHelper.CurServerTime) / 1000));
    }

    /// <summary>
    /// Formats the value with zero padding and inserts it into client dictionary string 2003238
    /// before writing it to the label.
    /// </summary>
    void SetTimeNameText(int nLeftTime)
    {
        string Time = UITool.GetTimeFromSecondFillZero(nLeftTime);
        string content = StrDictionary.GetClientDictionaryString(2003238, Time);
        UIManager.SetLabel(m_timelabel, content);
    }

    /// <summary>
    /// Both values are fill fractions. Red shows the current value and white the old one, so with
    /// old 0.8 and current 0.5 the white bar extends beyond the red by 0.3.
    /// </summary>
    public void UpdateNpcHp(float fOld, float fCur)
    {
        if (m_RedHp != null)
        {
            m_RedHp.fillAmount = fCur;
        }
        if (m_WhiteHp != null)
        {
            m_WhiteHp.fillAmount = fOld;
        }
    }

    /// <summary>
    /// Zero or negative points hide the label and leave its text unchanged.
    /// </summary>
    public void UpdateScenePoint(int nPoint)
    {
        m_ScenePoint.gameObject.SetActive(nPoint > 0);
        if (nPoint > 0)
        {
            UIManager.SetLabel(m_ScenePoint, nPoint.ToString());
        }
    }

    /// <summary>
    /// During a big-skill display, when BigSkillCamAnim is zero or less, the whole head info is
    /// hidden and nothing else changes. Otherwise only the blood bar stays visible among the
    /// widgets toggled here. Scene points and the realm icon are not touched. Every widget used
    /// here must be non-null.
    /// </summary>
    public void ShowBlood()
    {
        if (GameManager.gameManager.PlayerDataPool.IsBigSkillShow && GfxPlayerPrefsData.BigSkillCamAnim <= 0)
        {
            //屏蔽其他玩家
            if (this.m_HeadInfo.activeSelf)
            {
                this.m_HeadInfo.SetActive(false);
            }

            return;
        }

        if (m_HeadInfo.activeSelf == false)
        {
            m_HeadInfo.SetActive(true);
        }

        if (this.gameObject.activeSelf == false)
        {
            this.gameObject.SetActive(true);
        }

        if (m_LabelName.gameObject.activeSelf)
        {
            m_LabelName.gameObject.SetActive(false);
        }

        if (m_labelTitle.gameObject.activeSelf)
        {
            m_labelTitle.gameObject.SetActive(false);
        }

        if(m_MissionBoard.activeSelf)
        {
            m_MissionBoard.SetActive(false);
        }

        if (m_OwnerName.gameObject.activeSelf)
        {
            m_OwnerName.gameObject.SetActive(false);
        }

        if (m_ChameName.gameObject.activeSelf)
        {
            m_ChameName.gameObject.SetActive(false);
        }

        if (m_RealName.gameObject.activeSelf)
        {
            m_RealName.gameObject.SetActive(false);
        }

        if (m_BloodObj.activeSelf == false)
        {
            m_BloodObj.SetActive(true);
        }

        if(m_timelabel.gameObject.activeSelf)
        {
            m_timelabel.gameObject.SetActive(false);
        }
        // The exception: in the scene that InXianTaiFuBen detects, the name and m_ChameName are
        // shown again beside the bar.
        if(InXianTaiFuBen())
        {
            m_LabelName.gameObject.SetActive(true);
            m_ChameName.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// True only when the running scene is 206 and m_ChameName holds text other than "" or
    /// "&lt;&gt;". A missing label returns false.
    /// </summary>
    public bool InXianTaiFuBen()
    {
        if(m_ChameName==null)
        {
            return false;
        }
        return (GameManager.gameManager.RunningScene == 206 && m_ChameName.text != ""  && m_ChameName.text != "<>");
    }

    /// <summary>
    /// Uses the same big-skill early exit as ShowBlood, then reactivates every label, the mission
    /// board and the blood bar. It hides the timer and scene points, so they must be shown again
    /// with SetTimeName and UpdateScenePoint.
    /// </summary>
    public void ResetHeadInfo()
    {
        if (GameManager.gameManager.PlayerDataPool.IsBigSkillShow && GfxPlayerPrefsData.BigSkillCamAnim <= 0)
        {
            //屏蔽其他玩家
            if (this.m_HeadInfo.activeSelf)
            {
                this.m_HeadInfo.SetActive(false);
            }

            return;
        }

        if (m_HeadInfo.activeSelf == false)
        {
            m_HeadInfo.SetActive(true);
        }

        if (!m_LabelName.gameObject.activeSelf)
        {
            m_LabelName.gameObject.SetActive(true);
        }

        if (!m_labelTitle.gameObject.activeSelf)
        {
            m_labelTitle.gameObject.SetActive(true);
        }

        if (!m_MissionBoard.activeSelf)
        {
            m_MissionBoard.SetActive(true);
        }

        if (!m_OwnerName.gameObject.activeSelf)
        {
            m_OwnerName.gameObject.SetActive(true);
        }

        if (!m_ChameName.gameObject.activeSelf)
        {
            m_ChameName.gameObject.SetActive(true);
        }

        if (!m_RealName.gameObject.activeSelf)
        {
            m_RealName.gameObject.SetActive(true);
        }

        if (m_BloodObj.activeSelf == false)
        {
            m_BloodObj.SetActive(true);
        }

        if (m_timelabel.gameObject.activeSelf)
        {
            m_timelabel.gameObject.SetActive(false);
        }

        if(m_ScenePoint.gameObject.activeSelf)
        {
            m_ScenePoint.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Empty hook called at the end of UpdateTitle; subclasses can override it to reposition top
    /// elements.
    /// </summary>
    public virtual void UpdateTopPostion()
    {
    }


    /// <summary>
    /// Two hides in a row save false on the second call, so the next show leaves the head info
    /// hidden. Does nothing when m_HeadInfo is missing.
    /// </summary>
    protected override void SetHeadInfoState(bool bShow)
    {
        if (m_HeadInfo == null)
        {
            return;
        }

        if (bShow)
        {
            if (m_HeadInfo.activeSelf != m_OriginState)
            {
                m_HeadInfo.SetActive(m_OriginState);
            }
        }
        else
        {
            m_OriginState = m_HeadInfo.activeSelf;
            if (m_HeadInfo.activeSelf)
            {
                m_HeadInfo.SetActive(false);              
            }
        }
    }

    /// <summary>
    /// Unlike the string overload, this one only toggles visibility without moving the board.
    /// Enemies never show it; otherwise it is visible exactly when MissionManager reports a
    /// completed mission tied to this NPC.
    /// </summary>
    public void UpdateMissionBoard(Obj_NPC vNpc)
    {
        if(Reputation.IsEnemy(vNpc))
        {
            if(this.m_MissionBoard.activeSelf)
            {
                this.m_MissionBoard.SetActive(false);
            }
            return;
        }
        //判断有和该npc相关的任务完成
        if(GameManager.gameManager.MissionManager.IsHaveMissionCompleted(vNpc))
        {
            //显示
            if(!this.m_MissionBoard.activeSelf)
            {
                this.m_MissionBoard.SetActive(true);
            }
        }
        else
        {
            //不显示
            if(this.m_MissionBoard.activeSelf)
            {
                this.m_MissionBoard.SetActive(false);
            }
        }
    }
}
