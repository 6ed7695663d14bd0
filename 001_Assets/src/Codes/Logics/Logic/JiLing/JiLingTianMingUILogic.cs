/*
 * Drives the destiny level-up panel. It binds scene objects from the attribute list, paints the
 * ball-and-slider progress track and the current/next attribute table from level-up config rows,
 * and sends a level-up request when the button is pressed. Awake must run InitAttr first because
 * every other method reads the arrays and objects it caches. UpdateMoney runs before UpdateAttr so
 * the cost label is colored against the real balance rather than the initial -1. After setup,
 * three events keep the panel current: a money change recolors the cost, a level change redraws
 * the table and track with effects, and a red-point change toggles the two badges.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;



public class JiLingTianMingUILogic : ComponentBase
{
    
    
    private UICommonTitle m_Title;
    
    private GameObject m_SliderList;
    
    private GameObject m_BallList;
    
    private GameObject m_BaseAttr;
    
    private GameObject m_DecRedPoint;
    
    private GameObject m_LevelUpRedPoint;
    
    private GameObject m_EffectPoints;
    
    private GameObject m_BgObj;

    
    private UIButton m_LevelUpBtn;
    
    private UILabel m_Level;
    
    private UILabel m_NeedCount;
    
    
    /// <summary>
    /// Four value labels: slot 0 shows the destiny level, and slots 1 to 3 show the three attribute
    /// values of the current config row.
    /// </summary>
    private UILabel[] m_AttrLevel;
    
    private UILabel[] m_AttrNextValue;
    
    /// <summary>
    /// Three name labels for Attr2 to Attr4 only, so m_AttrName[i] sits beside m_AttrLevel[i + 1];
    /// the level row has no name label.
    /// </summary>
    private UILabel[] m_AttrName;
    
    private UISprite[] m_Slider;
    
    private UISprite[] m_Ball;
    
    private GameObject m_LevelUpNeed;

    
    /// <summary>
    /// Last read balance; it stays -1 until UpdateMoney runs, which Awake calls before the first
    /// cost coloring in UpdateAttr.
    /// </summary>
    private long money = -1;
    
    /// <summary>
    /// Read through on every use, so each method sees the player's current destiny state rather
    /// than a copy taken at setup.
    /// </summary>
    private JiLingData mJiLingData => GameManager.gameManager.PlayerDataPool.JiLingData;
    
    public override void Awake()
    {
        InitAttr();
        
        SetAllIsFalse();
        
        UpdateMoney();
        
        InitLeftEffect();
        
        UpdateRedPoint();
        
        UpdateAttr();
        
        // Called directly so the three handlers are registered as soon as setup finishes.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_JLUpdateTianmingMoney, UpdateMoney);
        
        CEventManager.Instance.RegisterEvent(EEventType.Event_JLUpdateTianming, LevelUp);
        
        CEventManager.Instance.RegisterEvent(EEventType.Event_JLUpdateTianmingRedPoint, UpdateRedPoint);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JLUpdateTianmingMoney, UpdateMoney);
        
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JLUpdateTianming, LevelUp);
        
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JLUpdateTianmingRedPoint, UpdateRedPoint);
    }

    public override void OnDestroy()
    {
        // Unregisters the handlers so the event manager keeps no callbacks into a destroyed panel.
        OnDisable();
    }
    
    private void InitAttr()
    {

        AttributeList attributes = GetAttrList();
        
        // The object slots 0 to 8, label slots 0 to 1 and button slots 0 to 2 must follow the
        // prefab's attribute list order; reading past the end of a list throws here.
        m_Title = CheckAndAddComp<UICommonTitle>(attributes.m_lstGameObj[0]);
        
        m_Title.Init(615, true, false, MONEYTYPE.YUANBAO, MONEYTYPE.YUANBAOBIND, MONEYTYPE.PLAYERGOLD);
        
        m_SliderList = attributes.m_lstGameObj[1];
        
        m_BallList = attributes.m_lstGameObj[2];
        
        m_BaseAttr = attributes.m_lstGameObj[3];
        
        m_DecRedPoint = attributes.m_lstGameObj[4];
        
        m_LevelUpRedPoint = attributes.m_lstGameObj[5];
        
        m_EffectPoints = attributes.m_lstGameObj[6];
        
        m_BgObj = attributes.m_lstGameObj[7];
        
        m_LevelUpNeed = attributes.m_lstGameObj[8];
        
        m_Level = attributes.m_lstLabel[0];
        
        m_NeedCount = attributes.m_lstLabel[1];
        
        // Button slot 2 is cached so UpdateAttr can disable and relabel it at max level, and it is
        // also wired to LevelUpBtnOnClick below.
        m_LevelUpBtn = attributes.m_lstUIButton[2].GetComponent<UIButton>();
        
        attributes.m_lstUIButton[0].GetComponent<UIButton>().onClick.Add(new EventDelegate(AttrInfoBtnOnClick));
        
        attributes.m_lstUIButton[1].GetComponent<UIButton>().onClick.Add(new EventDelegate(DecBtnOnClick));
        
        attributes.m_lstUIButton[2].GetComponent<UIButton>().onClick.Add(new EventDelegate(LevelUpBtnOnClick));

        m_AttrLevel = new UILabel[4];
        m_AttrLevel[0] = m_BaseAttr.transform.Find("Attr1/Level").GetComponent<UILabel>();
        m_AttrLevel[1] = m_BaseAttr.transform.Find("Attr2/Level").GetComponent<UILabel>();
        m_AttrLevel[2] = m_BaseAttr.transform.Find("Attr3/Level").GetComponent<UILabel>();
        m_AttrLevel[3] = m_BaseAttr.transform.Find("Attr4/Level").GetComponent<UILabel>();
        
        m_AttrNextValue = new UILabel[4];
        m_AttrNextValue[0] = m_BaseAttr.transform.Find("Attr1/NextValue").GetComponent<UILabel>();
        m_AttrNextValue[1] = m_BaseAttr.transform.Find("Attr2/NextValue").GetComponent<UILabel>();
        m_AttrNextValue[2] = m_BaseAttr.transform.Find("Attr3/NextValue").GetComponent<UILabel>();
        m_AttrNextValue[3] = m_BaseAttr.transform.Find("Attr4/NextValue").GetComponent<UILabel>();
        
        m_AttrName = new UILabel[3];
        m_AttrName[0] = m_BaseAttr.transform.Find("Attr2/Label").GetComponent<UILabel>();
        m_AttrName[1] = m_BaseAttr.transform.Find("Attr3/Label").GetComponent<UILabel>();
        m_AttrName[2] = m_BaseAttr.transform.Find("Attr4/Label").GetComponent<UILabel>();
        
        // Both arrays are sized from the scene's child counts, so the number of sliders and balls
        // follows the prefab.
        m_Slider = new UISprite[m_SliderList.transform.childCount];
        
        for (int i = 0; i < m_SliderList.transform.childCount; i++)
        {
            m_Slider[i] = m_SliderList.transform.GetChild(i).GetComponent<UISprite>();
        }
        
        m_Ball = new UISprite[m_BallList.transform.childCount];
        
        for (int i = 0; i < m_Ball.Length; i++)
        {
            m_Ball[i] = m_BallList.transform.GetChild(i).transform.Find("Sprite").GetComponent<UISprite>();
        }
    }

    /// <summary>
    /// Resets the track to its empty look: every slider becomes a filled sprite at zero, every ball
    /// turns gray, and each ball is named from the config row of the same index, so the ball list
    /// needs at least as many children as there are config rows.
    /// </summary>
    private void SetAllIsFalse()
    {
        
        for (int i = 0; i < m_SliderList.transform.childCount; i++)
        {
            UISprite slider = m_SliderList.transform.GetChild(i).GetComponent<UISprite>();
            
            slider.type = UIBasicSprite.Type.Filled;
            
            slider.fillAmount = 0;
        }
        
        List<FB_JiLingDestinyAddAttr> lst = FB_JiLingDestinyAddAttrProvider.Instance.ListData;
        
        for (int i = 0; i < m_BallList.transform.childCount; i++)
        {
            m_BallList.transform.GetChild(i).transform.Find("Sprite").GetComponent<UISprite>().spriteName = "TianMingBall_Gray";
        }
        
        for (int i = 0; i < lst.Count; i++)
        {
            m_BallList.transform.GetChild(i).transform.Find("Name").GetComponent<UILabel>().text = lst[i].Name;
        }
    }

    private void LevelUp()
    {
        
        UpdateAttr();
        
        SetLeftListState();
    }

    /// <summary>
    /// Fills the attribute table from the level-up config. If the row for desLevel is missing, it
    /// returns before touching any label, leaving the level text unchanged as well.
    /// </summary>
    private void UpdateAttr()
    {
        
        if (mJiLingData.DestinyLevel == 0)
        {
            for (int i = 0; i < m_AttrNextValue.Length; i++)
            {
                
                m_AttrNextValue[i].gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < m_AttrNextValue.Length; i++)
            {
                
                m_AttrNextValue[i].gameObject.SetActive(true);
            }
        }
        
        // Level 0 is shown with row 1 so the player sees what the first purchase grants. Example:
        // DestinyLevel 0 and 1 both give desLevel 1 and read rows 1 and 2, while DestinyLevel 5
        // reads rows 5 and 6.
        int desLevel = mJiLingData.DestinyLevel == 0 ? 1 : mJiLingData.DestinyLevel;
        
        FB_JiLingDestinyLevelUp cfgCur = FB_JiLingDestinyLevelUpProvider.Instance.GetDataById(desLevel);
        
        if (cfgCur == null)
        {
            return;
        }
        
        UIManager.SetLabel(m_AttrLevel[0], desLevel.ToString());
        
        UIManager.SetLabel(m_AttrLevel[1], cfgCur.GetAttrValueList(0).ToString());
        
        UIManager.SetLabel(m_AttrLevel[2], cfgCur.GetAttrValueList(1).ToString());
        
        UIManager.SetLabel(m_AttrLevel[3], cfgCur.GetAttrValueList(2).ToString());
        
        UIManager.SetLabel(m_AttrName[0], StrDictionary.GetClientDictionaryString(cfgCur.GetAttrIDList(0)) + ":");
        
        UIManager.SetLabel(m_AttrName[1], StrDictionary.GetClientDictionaryString(cfgCur.GetAttrIDList(1)) + ":");
        
        UIManager.SetLabel(m_AttrName[2], StrDictionary.GetClientDictionaryString(cfgCur.GetAttrIDList(2)) + ":");

        FB_JiLingDestinyLevelUp cfgNext = FB_JiLingDestinyLevelUpProvider.Instance.GetDataById(desLevel + 1);
        
        if (cfgNext != null)
        {
            UIManager.SetLabel(m_AttrNextValue[0], (desLevel + 1).ToString());
            
            // Shows the gain rather than the new total: a current value of 100 and a next value of
            // 130 display as "+30".
            UIManager.SetLabel(m_AttrNextValue[1], "+"+(cfgNext.GetAttrValueList(0) - cfgCur.GetAttrValueList(0)).ToString());
            
            UIManager.SetLabel(m_AttrNextValue[2], "+"+(cfgNext.GetAttrValueList(1) - cfgCur.GetAttrValueList(1)).ToString());
            
            UIManager.SetLabel(m_AttrNextValue[3], "+"+(cfgNext.GetAttrValueList(2) - cfgCur.GetAttrValueList(2)).ToString());
            
            // These overwrite the names just set from the current row, so the labels follow the
            // next row's attribute IDs whenever a next row exists.
            UIManager.SetLabel(m_AttrName[0], StrDictionary.GetClientDictionaryString(cfgNext.GetAttrIDList(0)) + ":");
            
            UIManager.SetLabel(m_AttrName[1], StrDictionary.GetClientDictionaryString(cfgNext.GetAttrIDList(1)) + ":");
            
            UIManager.SetLabel(m_AttrName[2], StrDictionary.GetClientDictionaryString(cfgNext.GetAttrIDList(2)) + ":");

            // At level 0 the next purchase reaches level 1, so it is priced by row 1 (cfgCur);
            // otherwise it is priced by row DestinyLevel + 1.
            if (mJiLingData.DestinyLevel == 0)
            {
                mJiLingData.SetNeedCountColor(m_NeedCount, money, cfgCur.CostValue);
            }
            else
            {
                mJiLingData.SetNeedCountColor(m_NeedCount, money, cfgNext.CostValue);
            }
        }
        else
        {
            // No next row means max level: hide the gain column and the cost block, then disable
            // and relabel the button.
            for (int i = 0; i < m_AttrNextValue.Length; i++)
            {
                m_AttrNextValue[i].transform.gameObject.SetActive(false);
            }

            m_LevelUpNeed.SetActive(false);
            
            // cfgNext is always null in this branch, so this always disables the button.
            m_LevelUpBtn.isEnabled = cfgNext == null ? false : true;
            
            m_LevelUpBtn.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1752);
        }

        // Shows the real DestinyLevel, so level 0 reads as 0 even though the table shows row 1's
        // values.
        UIManager.SetLabel(m_Level, StrDictionary.GetClientDictionaryString(30050061, mJiLingData.DestinyLevel));
        
    }

    /// <summary>
    /// Lights the progress track from the player's state. It only brightens balls and fills sliders
    /// and never grays or empties them, so it relies on SetAllIsFalse having reset the track. An
    /// effect is created only when a ball's Effect child is empty, so repeated calls add no
    /// duplicates.
    /// </summary>
    private void InitLeftEffect()
    {
        // Ball 12 is lit by comparing the level with config row 12, separately from the extract
        // count used for the other balls; both the ball list and the config list need at least 13
        // entries.
        if (mJiLingData.DestinyLevel >= FB_JiLingDestinyAddAttrProvider.Instance.ListData[12].UnlockingLevel)
        {
            m_Ball[12].spriteName = "TianMingBall";
            
            if (m_BallList.transform.GetChild(12).transform.Find("Effect").childCount == 0)
            {
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_JLtianming_01" , m_BallList.transform.GetChild(12).transform.Find("Effect").gameObject , 0 , "WS_UI_JLtianming_01");
            }
        }
        
        for (int i = 0; i < m_Ball.Length; i++)
        {
            
            // Example: when GetExtractBaseData() returns 4, balls 0, 1 and 2 are lit.
            if (i < mJiLingData.GetExtractBaseData() - 1)
            {
                m_Ball[i].spriteName = "TianMingBall";
                
                if (m_BallList.transform.GetChild(i).transform.Find("Effect").childCount == 0)
                {
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_JLtianming_01" , m_BallList.transform.GetChild(i).transform.Find("Effect").gameObject , 0 , "WS_UI_JLtianming_01");
                }
                
            }
        }
        
        for (int i = 0; i < m_Slider.Length; i++)
        {
            // At level 0, no slider is filled.
            if (mJiLingData.DestinyLevel < 1)
            {
                break;
            }
            // Below the unlock level of config id 2, every slider before index extract - 1 takes
            // the partial fill. From that level on, sliders before extract - 2 are full and the
            // one at extract - 2 is partial. Example with extract 4 past the unlock: sliders 0 and
            // 1 are full, and slider 2 is at GetLastFillAmount().
            if (mJiLingData.DestinyLevel < FB_JiLingDestinyAddAttrProvider.Instance.GetDataById(2).UnlockingLevel)
            {
                if (i < mJiLingData.GetExtractBaseData() - 1)
                {
                    m_Slider[i].color = Color.white;
                    
                    m_Slider[i].fillAmount = mJiLingData.GetLastFillAmount();
                }
            }
            else
            {
                if (i < mJiLingData.GetExtractBaseData() - 2)
                {
                    m_Slider[i].color = Color.white;
                    
                    m_Slider[i].fillAmount = 1;
                }
                else if (i < mJiLingData.GetExtractBaseData() - 1)
                {
                    m_Slider[i].color = Color.white;
                    
                    m_Slider[i].fillAmount = mJiLingData.GetLastFillAmount();
                }
            }

        }
    }

    /// <summary>
    /// Runs on the level-up event: it redraws the track, then plays one effect on the background
    /// and one on every child of m_EffectPoints.
    /// </summary>
    private void SetLeftListState()
    {
        InitLeftEffect();
        
        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_ZC_zfshengji_01_tip" , m_BgObj , 0 , "WS_UI_ZC_zfshengji_01_tip" , 1000);
        
        for (int i = 0; i < m_EffectPoints.transform.childCount; i++)
        {
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_shuxingtisheng_01_tip" , m_EffectPoints.transform.GetChild(i).transform.gameObject , 0 , "WS_UI_shuxingtisheng_01_tip" , 2000);
        }
    }

    private void UpdateMoney()
    {

        // Caches the ANIMAPOINT balance for UpdateAttr to reuse, then recolors the cost against
        // row desLevel + 1. At max level no such row exists and the label is left as is.
        money = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE.ANIMAPOINT);
        
        int desLevel = mJiLingData.DestinyLevel == 0 ? 1 : mJiLingData.DestinyLevel;
        
        FB_JiLingDestinyLevelUp cfgNext = FB_JiLingDestinyLevelUpProvider.Instance.GetDataById(desLevel + 1);
        
        if (cfgNext != null)
        {
            mJiLingData.SetNeedCountColor(m_NeedCount, money, cfgNext.CostValue);
        }

    }
    
    private void UpdateRedPoint()
    {
        // Both badges are set from JiLingData flags on each call, so one event can both show and
        // hide them.
        m_LevelUpRedPoint.SetActive(mJiLingData.BTianMingEnough());
        
        m_DecRedPoint.SetActive(mJiLingData.TianMingDecom());
    }
    
    private void AttrInfoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }
    
    private void DecBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.ShowUI(620);
    }
    
    private void LevelUpBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        
        // The tip appears only when the balance is short and a next level exists; in every other
        // case the request is sent. The panel is not redrawn here; it changes only when the
        // registered events fire.
        if (mJiLingData.BTianMingEnough() == false && TianMingMaxLevel() == false)
        {
            MessageTipManager.ShowTips(30050103);
            return;
        }

        // The request is sent with no fields set.
        CG_JiLingDestinyLevelUp cg = new CG_JiLingDestinyLevelUp();
        
        NetWorkHelper.Instance.SendMessage(cg);
    }

    // 是否达到最大等级
    private bool TianMingMaxLevel()
    {
        // Checks the raw DestinyLevel + 1, not the clamped level that UpdateAttr uses, so at level
        // 0 it looks up row 1.
        if (FB_JiLingDestinyLevelUpProvider.Instance.GetDataById(mJiLingData.DestinyLevel + 1) == null)
        {
            return true;
        }

        return false;
    }
}
