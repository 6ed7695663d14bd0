/*
 * Shows progress in an experience copy scene. On enable it reads the player's ExpCSData and fills
 * the stage, kill, experience, buff and potion labels, choosing one of two panels. Copy scene 702
 * uses the experience panel, with a stage total derived from the scene's limit data. Other scenes
 * are filled only when their type is Mystery: they use the experience panel while Stage1Str is not
 * -1 and the second-stage panel otherwise. The ShouHu rate label and the HuaShen experience label
 * refresh from events; the HuaShen label reuses the huaShenExp value cached by the last stage
 * update. Static helpers read the experience bonus from equip attribute rows.
 */
using UnityEngine;
using Shark;

public class ExpCopySceneStageUILogic : ComponentBase
{
    public UILabel m_Title;
    public UILabel ExpCSStage;
    public UILabel ExpCSKill;
    public UILabel ExpCSExp;
    public UILabel ExpCSShouHu;
    public UILabel ExpCSBuff;
    public UILabel ExpCSPotion;
    public UILabel ExpCSTeam;
    public UILabel ExpCSBuff2;

    /// <summary>
    /// Panel for the experience layouts; it is always toggled opposite to m_TuPoStage2.
    /// </summary>
    GameObject m_PanelExp;
    GameObject m_TuPoStage2;

    public UILabel m_Stage2Top;
    public UILabel m_Stage2Buttom;

    public UILabel m_HuaShenExp;
    /// <summary>
    /// Cached from ExpCSData by UpdateCopySceneStage, so SetHuaShenExpShow can redraw it when
    /// Event_ChangeExpBar fires.
    /// </summary>
    long huaShenExp=0;    

    /// <summary>
    /// The last ShouHu rate written to the label. Starting at -1 makes the first UpdateExpShouhu
    /// call write the label for any rate of zero or more.
    /// </summary>
    int nRate = -1;

    /// <summary>
    /// Format strings from eight consecutive dictionary IDs starting at 2003189. Index 0 is the
    /// ShouHu format; 1 to 3 are stage, kill and experience; 4 is the buff format with 5 as its
    /// zero text; 6 is the potion format with 7 as its zero text.
    /// </summary>
    string[] m_StrList;

    public override void Awake()
    {
        // 初始化字符串表
        m_StrList = new string[8];
        for (int i = 0; i < m_StrList.Length; i++)
        {
            m_StrList[i] = StrDictionary.GetClientDictionaryString(2003189 + i);
        }
        m_PanelExp = transform.Find("GameObject").gameObject;
        m_TuPoStage2 = transform.Find("GameObject (1)").gameObject;

        // The label order in the attribute list is fixed: indices 0 to 11 map to the fields below.
        // The HuaShen label starts hidden until SetHuaShenExpShow decides whether to show it.
        var lblList = GetAttrList().m_lstLabel;
        m_Title = lblList[0];
        ExpCSStage = lblList[1];
        ExpCSKill = lblList[2];
        ExpCSExp = lblList[3];
        ExpCSShouHu = lblList[4];
        ExpCSBuff = lblList[5];
        ExpCSPotion = lblList[6];
        ExpCSTeam = lblList[7];
        ExpCSBuff2 = lblList[8];
        m_Stage2Top = lblList[9];
        m_Stage2Buttom = lblList[10];
        m_HuaShenExp = lblList[11];
        m_HuaShenExp.gameObject.SetActive(false);
        OnEnable();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShouHuInfo, UpdateExpShouhu);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeExpBar, SetHuaShenExpShow);
        UpdateCopySceneStage();
        UpdateExpShouhu();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShouHuInfo, UpdateExpShouhu);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeExpBar, SetHuaShenExpShow);
    }

    void UpdateExpShouhu()
    {
        int rate = GetEquipedShouHuExpRate();
        // The label is rewritten only when the rate changes. A zero rate gets the FF5D6B color tag
        // and any other rate gets 5FFFB9; for example, rate 15 is formatted as "[5FFFB9]15".
        if (nRate != rate)
        {
            nRate = rate;
            string rateStr = (rate == 0 ? "[FF5D6B]" : "[5FFFB9]") + rate;
            
            ExpCSShouHu.text = string.Format(m_StrList[0],  rateStr);
        }
    }

    
    void UpdateCopySceneStage()
    {
        var data = GameManager.gameManager.PlayerDataPool.ExpCSData;
        // A zero StageTime leaves every label as it is; StageTime is also the divisor for the 702
        // stage total below.
        if (data.StageTime == 0)
        {
            return;
        }
        if (data != null)
        {
            int nCopySceneId = GameManager.gameManager.PlayerDataPool.CopySceneId;
            // Scene 702 always uses the experience panel and also shows the team label, which no
            // other branch activates.
            if (nCopySceneId == 702)
            {
                var csiLimitData = Shark.FB_CopySceneLimitProvider.Instance.GetDataById(702);
                m_PanelExp.SetActive(true);
                m_TuPoStage2.SetActive(false);
                if (csiLimitData != null)
                {
                    m_Title.text = csiLimitData.Name;
                    // The stage total is LogicTime / 1000 / StageTime; for example, LogicTime
                    // 1800000 and StageTime 600 give 1800 / 600 = 3.
                    ExpCSStage.text = string.Format(m_StrList[1], data.Stage, (csiLimitData.LogicTime / 1000 / data.StageTime));
                }
                
                ExpCSKill.text = string.Format(m_StrList[2], data.MonsterKillNum);
                ExpCSExp.text = string.Format(m_StrList[3],  Utils.GetExpString(data.Exp));
                huaShenExp = data.HuaShenExp;
                SetHuaShenExpShow();
                // The buff rate is the sum of two mission data values, shown times ten with a
                // percent sign; for example, 2 + 1 shows "30%". A sum of 0 shows m_StrList[5]
                // instead.
                int rate = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.RUNTIMESTATE_PREPCDER_BUFFERBUFF) + GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.RUNTIMESTATE_PREPCDER_BUFFERBUFF2));
                string rateStr = rate == 0 ? m_StrList[5] : "[5FFFB9]" + (rate * 10) + "%";
                ExpCSBuff.text = string.Format(m_StrList[4], rateStr);

                // The potion bonus is shown as its value with a percent sign, or as m_StrList[7]
                // when it is zero.
                rateStr = data.ExpPotion == 0 ? m_StrList[7] : "[5FFFB9]" + data.ExpPotion + "%";
                ExpCSPotion.text = string.Format(m_StrList[6], rateStr);

                ExpCSTeam.gameObject.SetActive(true);
                ExpCSTeam.text = StrDictionary.GetClientDictionaryString(2003287);
            }
            else
            {
                var csiLimitData = Shark.FB_CopySceneLimitProvider.Instance.GetDataById(nCopySceneId);
                if (csiLimitData != null)
                {
                    // Scenes other than 702 show nothing unless their limit data marks them as
                    // Mystery; a missing limit row also leaves the labels untouched.
                    if (csiLimitData.CopySceneType != (int)CopySceneType.Mystery)
                    {
                        return;
                    }

                    // A Stage1Str other than -1 selects the experience panel with a fixed stage
                    // total of 3. Here the buff and potion values carry no percent sign.
                    if ((data.Stage1Str) != -1)
                    {
                        m_PanelExp.SetActive(true);
                        m_TuPoStage2.SetActive(false);
                        m_Title.text = csiLimitData.Name;
                        ExpCSStage.text = string.Format(m_StrList[1], data.Stage, 3);
                        ExpCSKill.text = string.Format(m_StrList[2], data.MonsterKillNum);
                        ExpCSExp.text = string.Format(m_StrList[3], Utils.GetExpString(data.Exp));
                        huaShenExp = data.HuaShenExp;
                        SetHuaShenExpShow();
                        int rate = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.RUNTIMESTATE_PREPCDER_BUFFERBUFF) + GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.RUNTIMESTATE_PREPCDER_BUFFERBUFF2));
                        string rateStr = rate == 0 ? m_StrList[5] : "[5FFFB9]" + (rate * 10) + "";
                        ExpCSBuff.text = string.Format(m_StrList[4], rateStr);

                        rateStr = data.ExpPotion == 0 ? m_StrList[7] : "[5FFFB9]" + data.ExpPotion + "";
                        ExpCSPotion.text = string.Format(m_StrList[6], rateStr);
                        ExpCSTeam.text = StrDictionary.GetClientDictionaryString(2003287);
                    }
                    else
                    {
                        // Otherwise the second-stage panel shows the buff in ExpCSBuff2, plus top
                        // and bottom texts resolved from the data's string IDs through
                        // GetClientDictionaryString_WithNameSex.
                        m_PanelExp.SetActive(false);
                        m_TuPoStage2.SetActive(true);
                        m_Title.text = csiLimitData.Name;
                        int rate = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.RUNTIMESTATE_PREPCDER_BUFFERBUFF) + GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.RUNTIMESTATE_PREPCDER_BUFFERBUFF2));
                        string rateStr = rate == 0 ? m_StrList[5] : "[5FFFB9]" + (rate * 10);
                        ExpCSBuff2.text = string.Format(m_StrList[4], rateStr);
                        m_Stage2Top.text = StrDictionary.GetClientDictionaryString_WithNameSex(data.Stage2TopStr);
                        m_Stage2Buttom.text = StrDictionary.GetClientDictionaryString_WithNameSex(data.Stage2ButtomStr);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads the attribute row of the item equipped in the Fuzhuang slot. The first of the six
    /// attribute slots whose ID is EAT_ExpAddition wins, and its value is divided by 100 with
    /// integer division; for example, 1550 gives 15. No item, no row or no matching slot gives 0.
    /// </summary>
    public static int GetEquipedShouHuExpRate()
    {
        int rate = 0;
        var item = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent((int)EquipCompoentType.Fuzhuang);
        if (item != null)
        {
            var equipAttr = Shark.FB_EquipAttrProvider.Instance.GetDataById(item.ItemId);

            if (equipAttr != null)
            {
                if (equipAttr.Attribute0ID == (int)EquipAttriType.EAT_ExpAddition)
                {
                    rate = equipAttr.Attribute0Value / 100;
                }
                else if (equipAttr.Attribute1ID == (int)EquipAttriType.EAT_ExpAddition)
                {
                    rate = equipAttr.Attribute1Value / 100;
                }
                else if (equipAttr.Attribute2ID == (int)EquipAttriType.EAT_ExpAddition)
                {
                    rate = equipAttr.Attribute2Value / 100;
                }
                else if (equipAttr.Attribute3ID == (int)EquipAttriType.EAT_ExpAddition)
                {
                    rate = equipAttr.Attribute3Value / 100;
                }
                else if (equipAttr.Attribute4ID == (int)EquipAttriType.EAT_ExpAddition)
                {
                    rate = equipAttr.Attribute4Value / 100;
                }
                else if (equipAttr.Attribute5ID == (int)EquipAttriType.EAT_ExpAddition)
                {
                    rate = equipAttr.Attribute5Value / 100;
                }
            }
        }
        return rate;
    }

    /// <summary>
    /// Uses the same first-match slot scan and integer division by 100 as GetEquipedShouHuExpRate,
    /// but for whatever attribute row ID the caller passes.
    /// </summary>
    public static int GetShouHuExpRate(int id)
    {
        int rate = 0;
        var equipAttr = Shark.FB_EquipAttrProvider.Instance.GetDataById(id);

        if (equipAttr != null)
        {
            if (equipAttr.Attribute0ID == (int)EquipAttriType.EAT_ExpAddition)
            {
                rate = equipAttr.Attribute0Value / 100;
            }
            else if (equipAttr.Attribute1ID == (int)EquipAttriType.EAT_ExpAddition)
            {
                rate = equipAttr.Attribute1Value / 100;
            }
            else if (equipAttr.Attribute2ID == (int)EquipAttriType.EAT_ExpAddition)
            {
                rate = equipAttr.Attribute2Value / 100;
            }
            else if (equipAttr.Attribute3ID == (int)EquipAttriType.EAT_ExpAddition)
            {
                rate = equipAttr.Attribute3Value / 100;
            }
            else if (equipAttr.Attribute4ID == (int)EquipAttriType.EAT_ExpAddition)
            {
                rate = equipAttr.Attribute4Value / 100;
            }
            else if (equipAttr.Attribute5ID == (int)EquipAttriType.EAT_ExpAddition)
            {
                rate = equipAttr.Attribute5Value / 100;
            }
        }
        return rate;
    }

    void SetHuaShenExpShow()
    {
        var data = GameManager.gameManager.PlayerDataPool.YuanShenData;        
        // The label is shown only when CheckShowHuaShenExp(-1) passes, and the activeSelf checks
        // skip SetActive calls that would change nothing. The text uses the cached huaShenExp,
        // which stays 0 until a stage update sets it.
        if (data.CheckShowHuaShenExp(-1))
        {
            if (!m_HuaShenExp.gameObject.activeSelf)
            {
                m_HuaShenExp.gameObject.SetActive(true);
            }
            m_HuaShenExp.text = StrDictionary.GetClientDictionaryString(194008, Utils.GetExpString(huaShenExp));
        }
        else
        {
            if(m_HuaShenExp.gameObject.activeSelf)
            {
                m_HuaShenExp.gameObject.SetActive(false);
            }
        }
    }
}
