/*
 * Drives the daily star-soul divination wheel. A pointer spins under a looping TweenRotation;
 * stopping it turns the pointer 30 degrees further, maps the end angle to an experience value and
 * sends that value to the server as a level-up turn. InitInfo rebuilds the panel text (level,
 * experience, remaining and total rolls, price of the next extra roll) whenever the panel-update
 * event fires. Daily counts are read from mission values packed as key * 100 + count, and the same
 * decode appears in InitInfo, JugleRollCount and OnClickBuyRollCount. InitInspector must run
 * first, because every other method uses the fields it fills.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.FakeObject;
using Shark;
using Games.GlobeDefine;

/// <summary>
/// 星魂每日占卜
/// </summary>
public class NewStarSoulRoll : ComponentBase
{
    private FakeObject FakeObj = new FakeObject();
    UITexture FakeTexture;//星魂波动UI

    //Point
    TweenRotation m_Roll;
    GameObject m_Point;

    //btn
    GameObject m_StartBtn;
    GameObject m_StopBtn;
    GameObject m_Next;

    //Effect
    GameObject m_StarSoulEff;
    GameObject m_RollEff;

    UILabel m_Level; 
    UILabel m_NextLvl;
    UILabel m_Exp; 
    UILabel m_Count; 
    UILabel m_MoneyNum;
    UILabel m_StepName;

    //有可以占卜次数
    GameObject HaveCount;
    //无可以占卜次数
    GameObject NoCount;
    //花费星盘币
    UISprite m_ModleName;
    GameObject m_FreeRed;

    /// <summary>
    /// Hooks InitInfo to panel updates and PlayAttrEff to level-up notices. Awake calls this
    /// itself, and OnDestroy removes both through OnDisable.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdataStarSoulPanel, InitInfo);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdataStarSoulLevelUp, PlayAttrEff);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdataStarSoulPanel, InitInfo);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdataStarSoulLevelUp, PlayAttrEff);
    }

    //初始化图片到当前镜头前面
    void UpdateFakeObj(int nId)
    {
        // Points the UI texture at the render target of the FakeObjRoot camera, as Awake also
        // does.
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<UnityEngine.Camera>().targetTexture;
    }

    //得到玩家星魂的Id
    public int GetSelectId()
    {
        return GameManager.gameManager.PlayerDataPool.XingHunData.XingHunSelectId;
    }

    private int GetShowFakeObjId()
    {
        // Returns a fixed id that does not depend on player data.
        return 6017;
    }

    //得到玩家星魂的等级
    public int GetStarSoulLevel()
    {
        return GameManager.gameManager.PlayerDataPool.XingHunData.XingHunLvl;
    }

    //得到玩家星魂的经验
    public int GetStarSoulExp()
    {
        return GameManager.gameManager.PlayerDataPool.XingHunData.XingHunExp;
    }

    //Awake will be called before start,整个游戏中只被调用一次
    //the following function will be called as soon as the panel is created
    public override void Awake()
    {
        //init
        InitInspector();

        // The texture shows whatever the fake-object camera renders into its target texture.
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<UnityEngine.Camera>().targetTexture;

        // InitInfo writes to the labels and sprite that InitInspector set, so this order is
        // required.
        InitInfo();
        m_RollEff.SetActive(false);
        EffectManager.Instance.CreateEffect("UIEffect/BG_xinghun_03", m_RollEff, 0, "BG_UI_StarSoul_01", 1);

        // Sets up the looping tween from the pointer's current angle without starting it;
        // OnClickStartRoll plays it.
        InitStart();

        OnEnable();
    }

    //当摧死的时候调用
    //the following function will be called as soon as the panel is closed
    public override void OnDestroy()
    {
        base.OnDestroy();

        OnDisable();
    }

    //显示界面
    public void InitInfo()
    {
        int nlvl = GetStarSoulLevel();

        FB_XingHunUnitBase StarSoulData = FB_XingHunUnitBaseProvider.Instance.GetDataById(GetSelectId());
        if (StarSoulData != null)
        {
            m_ModleName.spriteName = StarSoulData.StarSoulName;
        }

        FB_XingHunLevelUp data = FB_XingHunLevelUpProvider.Instance.GetDataById(nlvl);
        // Without a row for the current level the method returns here, so the count, red dot and
        // price widgets keep their old state.
        if (data == null)
        {
            return;
        }

        m_Level.text = data.SubLevel.ToString();
        // If there is no row for the next level, the label shows dictionary string 2145 instead of
        // a current/needed ratio.
        FB_XingHunLevelUp nextlvlData = FB_XingHunLevelUpProvider.Instance.GetDataById(nlvl + 1);
        if (nextlvlData == null)
        {
            m_Exp.text = StrDictionary.GetClientDictionaryString_WithNameSex(2145);
        }
        else
        {
            m_Exp.text = GetStarSoulExp().ToString() + "/" + data.EXP.ToString();
        }

            // The mission value packs a refresh key and today's count as key * 100 + count. For
            // example, 5432102 gives count 2 and key 54321.
            int TodayCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_RollDays);
            TodayCount = TodayCount % 100;
            int nrefreshTypeTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_RollDays);
            //是否为当天
            if (TimeCheckHelp.CheckRefreshTime(nrefreshTypeTime / 100, ERefreshType.ERT_Day) != nrefreshTypeTime / 100)
            {
                // If CheckRefreshTime does not return the stored key unchanged, the key is from an
                // earlier day, so the used count resets to 0.
                TodayCount = 0;
            }

            int buyRollDays = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_BuyRollDays);
            int rollDays = buyRollDays % 100;
            int buyRefrshTypeTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_BuyRollDays);
            //是否为当天
            if (TimeCheckHelp.CheckRefreshTime(buyRefrshTypeTime / 100, ERefreshType.ERT_Day) != buyRefrshTypeTime / 100)
            {
                // The purchased-roll count resets the same way when its key is from another day.
                rollDays = 0;
            }

            // Three base rolls plus today's purchases. For example, with 1 bought and 2 used,
            // TotalCount is 4 and the label reads 2/4.
            int TotalCount = 3 + rollDays;

            // When rolls remain, the label uses a single NGUI colour tag and the free-roll red dot
            // shows. At zero or below, the remaining number gets a different tag and the dot
            // hides.
            if ((TotalCount - TodayCount) > 0)
            {
                m_Count.text = "[1851A6FF]" + (TotalCount - TodayCount).ToString() + "/" + TotalCount.ToString();
                m_FreeRed.SetActive(true);
            }
            else
            {
                m_Count.text = "[FF0A0AFF]" + (TotalCount - TodayCount).ToString() + "[1851A6FF]/" + TotalCount.ToString();
                m_FreeRed.SetActive(false);
            }

            InitPanel();

            // The unlock row at 6000 plus today's purchase count holds the price of the next
            // purchase. If that row is missing, the price group hides and the NoCount group shows.
            FB_PackageUnlock UnLockData = FB_PackageUnlockProvider.Instance.GetDataById(6000 + rollDays);
            if (null == UnLockData)
            {
                HaveCount.SetActive(false);
                NoCount.SetActive(true);
                return;
            }
            else
            {
                HaveCount.SetActive(true);
                NoCount.SetActive(false);
                int ncost = UnLockData.RequireValue;
                m_MoneyNum.text = ncost.ToString();
            }
    }


    //初始化
    public void InitPanel()
    {
        int nlvl = GetStarSoulLevel();
        int exp = GetStarSoulExp();
        FB_XingHunLevelUp data = FB_XingHunLevelUpProvider.Instance.GetDataById(nlvl);
        if (data == null)
        {
            return;
        }

        // The step name is written only for steps 1 to 20; any other step leaves the previous
        // text.
        if (data.Step > 0 && data.Step <= 20)
        {
            m_StepName.text = Utils.GetStepName(data.Step, false);
        }
    }


    //检查次数
    public bool JugleRollCount()
    {
        // Uses the same used/purchased decode as InitInfo.
        int TodayCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_RollDays);
        TodayCount = TodayCount % 100;
        int nrefreshTypeTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_RollDays);
        //是否为当天
        if (TimeCheckHelp.CheckRefreshTime(nrefreshTypeTime / 100, ERefreshType.ERT_Day) != nrefreshTypeTime / 100)
        {
            TodayCount = 0;
        }

        int buyRollDays = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_BuyRollDays);
        int rollDays = buyRollDays % 100;
        int buyRefrshTypeTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_BuyRollDays);
        //是否为当天
        if (TimeCheckHelp.CheckRefreshTime(buyRefrshTypeTime / 100, ERefreshType.ERT_Day) != buyRefrshTypeTime / 100)
        {
            rollDays = 0;
        }

        int TotalCount = 3 + rollDays;
        // Refuses and shows a tip once used rolls reach 3 plus purchases. For example, 3 used with
        // none bought returns false.
        if (TodayCount >= TotalCount)
        {
            MessageTipManager.ShowTips(4315);
            return false;
        }

        return true;
    }



    //点击购买可占卜次数
    public void OnClickBuyRollCount()
    {
        int buyRollDays = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_BuyRollDays);
        int rollDays = buyRollDays % 100;
        int buyRefrshTypeTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_BuyRollDays);
        //是否为当天
        if (TimeCheckHelp.CheckRefreshTime(buyRefrshTypeTime / 100, ERefreshType.ERT_Day) != buyRefrshTypeTime / 100)
        {
            rollDays = 0;
        }
        // At most three purchases per day, counted with the same day-reset decode.
        if (rollDays >= 3)
        {
            MessageTipManager.ShowTips(4314);
            return;
        }

        // A missing unlock row for this purchase index makes the click do nothing.
        FB_PackageUnlock UnLockData = FB_PackageUnlockProvider.Instance.GetDataById(6000 + rollDays);
        if (null == UnLockData)
        {          
            return;
        }

        int nCost = UnLockData.RequireValue;
        // A positive cost asks for confirmation unless the player has turned off the warning. A
        // free purchase sends the request at once.
        if (nCost > 0)
        {
            string strContent = StrDictionary.GetClientDictionaryString(4312, nCost);
            string strNoWarning = StrDictionary.GetClientDictionaryString_WithNameSex(4313);
            if (GameManager.gameManager.PlayerDataPool.NoMoreWarningYunaBaoBuyCount == false)
            {
                MessageBoxLogic.OpenOptionOkCancelBox(strContent, null, ConfirmShopRefresh, null, strNoWarning);
            }
            else
            {
                ConfirmShopRefresh(null);
            }
        }
        else
        {
            //发协议执行刷新操作
            ConfirmShopRefresh(null);
        }
    }

    
    //确认刷新
    public void ConfirmShopRefresh(object obj)
    {
        // A non-null argument that converts to true saves the no-more-warning choice, so later
        // purchases skip the box. The direct calls pass null, which leaves the flag unchanged.
        if (obj != null && System.Convert.ToBoolean(obj))
        {
            GameManager.gameManager.PlayerDataPool.NoMoreWarningYunaBaoBuyCount = true;
        }
        // The purchase request is sent with no fields set.
        CG_BuyXHLevelUpCount cmd = new CG_BuyXHLevelUpCount();
        NetworkSystem.Instance.SendMessage(cmd);
    }


    //检查界面
    void InitInspector()
    {
        // Fields are read by position from the AttributeList lists, so the prefab must list these
        // objects in exactly this order. A shorter list throws ArgumentOutOfRangeException.
        AttributeList list = GetAttrList();

        FakeTexture = list.m_lstTexture[0];

        List<GameObject> gameobj = list.m_lstGameObj;
        m_Roll = gameobj[0].GetComponent<TweenRotation>();
        m_Point = gameobj[1];
        m_StartBtn = gameobj[2];
        m_StopBtn = gameobj[3];
        m_Next = gameobj[4];
        m_StarSoulEff = gameobj[5];
        m_RollEff = gameobj[6];
        HaveCount = gameobj[7];
        NoCount = gameobj[8];
        m_FreeRed = gameobj[9];

        List<UILabel> label = list.m_lstLabel;
        m_Level = label[0];
        m_NextLvl = label[1];
        m_Exp = label[2];
        m_Count = label[3];
        m_MoneyNum = label[4];
        m_StepName = label[5];

        List<UIButton> uibutton = list.m_lstUIButton;
        // Button 0 starts the roll, 1 stops it, 2 closes the panel and 3 buys an extra roll.
        uibutton[0].onClick.Add(new EventDelegate(OnClickStartRoll));
        uibutton[1].onClick.Add(new EventDelegate(OnClickStopRoll));
        uibutton[2].onClick.Add(new EventDelegate(OnClickCloseBtn));
        uibutton[3].onClick.Add(new EventDelegate(OnClickBuyRollCount));

        List<UISprite> uiSprite = list.m_lstSprite;
        m_ModleName = uiSprite[0];
    }

    //播放属性变动效果
    public void PlayAttrEff(int Eff)
    {

    }

    //---start starSoul
    public void OnClickStartRoll()
    {
        m_RollEff.SetActive(true);
        if (!JugleRollCount())
        {
            return;
        }
        // Rebuilds the loop from the pointer's current angle, so spinning resumes from where the
        // last stop left it.
        InitStart();
        m_StopBtn.SetActive(true);
        m_StartBtn.SetActive(false);
        m_Roll.enabled = true;
        m_Roll.PlayForward();
    }

    public void OnClickStopRoll()
    {
        // InitOnFinish sends the result. The free-roll dot stays hidden until InitInfo runs again.
        InitOnFinish();
        m_FreeRed.SetActive(false);
        m_StopBtn.SetActive(false);
        m_StartBtn.SetActive(true);
    }
    //---end starSoul

    public void InitOnFinish()
    {

        m_RollEff.SetActive(true);
        // eulerAngles.z is in the range 0 to 360. The pointer then tweens once, 30 degrees further
        // in the loop's negative direction, over 0.125 seconds.
        Quaternion q = m_Point.transform.localRotation;
        float angle = q.eulerAngles.z;
        m_Roll.style = UITweener.Style.Once;
        m_Roll.from = new Vector3(0, 0, angle);
        m_Roll.to = new Vector3(0, 0, angle - 30);
        m_Roll.duration = 0.125f;
        // Resetting applies the new from value before playing, so the short tween starts at the
        // current angle.
        m_Roll.ResetToBeginning();
        m_Roll.PlayForward();
        // The end angle lies between -30 and 330. For example, a pointer at 120 ends at 90 and
        // yields 5.
        int nExp = GetValueByAngle(angle - 30);

        EffectManager.Instance.CreateEffect("UIEffect/BG_xinghun_03", m_RollEff, 125, "BG_UI_StarSoul_01", 2000);

        CG_XingHunLevelUp cmd = new CG_XingHunLevelUp();
        cmd.OptType = (int)EXingHunTurnOpt.EXHOpt_Turn;
        cmd.Exp = nExp;
        // The experience value is computed here on the client and sent with the turn operation.
        NetworkSystem.Instance.SendMessage(cmd);
    }

    public int GetValueByAngle(float Angle)
    {
        // Between -22.5 and 22.5, or between 155 and 200, the result is 4. Between 75 and 100, or
        // between 260 and 285, it is 5. Any other angle, including the exact band edges, gives 2.
        // For example, 10 gives 4, 270 gives 5 and 30 gives 2.
        if ((Angle < 22.5 && Angle > -22.5) || (Angle > 155 && Angle < 200))
        {
            return 4;
        }
        else if ((Angle > 75 && Angle < 100) || (Angle < 285 && Angle > 260))
        {
            return 5;
        }
        else
        {
            return 2;
        }
    }

    //--Roll    
    public void InitStart()
    {
        // Sets up one full negative turn every 1.5 seconds, starting from the current angle so the
        // pointer never snaps back. Playback is left to OnClickStartRoll.
        Quaternion q = m_Point.transform.localRotation;
        float angle = q.eulerAngles.z;
        m_Roll.style = UITweener.Style.Loop;
        m_Roll.from = new Vector3(0, 0, angle);
        m_Roll.to = new Vector3(0, 0, angle - 360);
        m_Roll.duration = 1.5f;

    }


    //关闭
    public void OnClickCloseBtn()
    {
        UIManager.CloseUI(UIInfo.StarSoulRoll);
    }
}
