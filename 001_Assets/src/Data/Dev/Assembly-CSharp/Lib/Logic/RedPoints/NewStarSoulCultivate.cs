/*
 * Drives the star soul cultivation panel. It shows the selected soul's model on a render texture,
 * the nine sub-level nodes of the current step, current and next attribute values, combat power,
 * experience, the experience item and two red points. Awake binds every widget by fixed index from
 * the AttributeList, creates the looping effects and draws the panel through RefreshPanel.
 * OnEnable and OnDisable pair the registration of two events: the panel event redraws through
 * RefreshPanel, and the level-up event plays effects through PlayAttrEff. Values are read fresh
 * from the player's XingHunData and the level table on each refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class NewStarSoulCultivate : ComponentBase
{
    /// <summary>
    /// Ten-slot node arrays. The node loops below address sub-levels 1 to 9 directly by index, so
    /// slot 0 is not touched by them.
    /// </summary>
    private GameObject[] m_ActItem;
    private GameObject[] m_NoActItem;
    private GameObject[] m_ActLine;
    private UISprite[] m_Item;
    private UISprite[] m_Guang;
    private UISprite[] m_Line;
    private UISprite m_ModleName;
    //灵魂模型
    private UITexture FakeTexture;
    //列表
    private UILabel[] m_NextAttItem;
    private UILabel[] m_CurAttItem;
    private UILabel[] m_AttName;
    private GameObject m_NextAttPanel;
    private UILabel m_StepName;
    private UILabel m_Exp;
    private UILabel m_ExpItemNum;
    private UILabel m_AttrPowerByLevel;
    private GameObject m_NoEnought;
    private UIItemCtrl m_ExpItem;
    private GameObject m_FreeRed;
    private GameObject m_ItemRedPoint;
    private GameObject m_CombatEffectRoot;
    private GameObject m_ItemEff;
    private GameObject[] m_AttrEff;
    private GameObject[] m_NoActEff;
    private GameObject m_StarSoulEff;
    private GameObject m_Dic;
    private GameObject m_btn;
    private GameObject m_FullLvl;
    private UILabel[] m_Zi;
    /// <summary>
    /// Data id of the item spent by OnClickItemCultivate. The same id is counted for the item red
    /// point and the item count label.
    /// </summary>
    private const int ExpItemId = 103053000;
    private Games.FakeObject.FakeObject FakeObj = new Games.FakeObject.FakeObject();
    /// <summary>
    /// Highest sub-level within a step. Together with FullJie it defines the maximum level that
    /// JugleFullLvl checks for.
    /// </summary>
    private const int FullLvl = 9;
    /// <summary>
    /// Highest step. It starts at 20, and GetMaxJie raises it to the largest Step found in the
    /// level table.
    /// </summary>
    private int FullJie = 20;
    /// <summary>
    /// Registers the two handlers that OnDisable removes, shows the model again and reloads it for
    /// the current selection. It then refreshes the name sprite and both red points, so the model
    /// and name follow the selection each time the panel is enabled.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdataStarSoulPanel, RefreshPanel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdataStarSoulLevelUp, PlayAttrEff);
        if (FakeObj != null)
        {
            FakeObj.ShowFakeObj();
        }
        UpdateFakeObj(GetShowFakeObjId());
        Shark.FB_XingHunUnitBase xingHun = FB_XingHunUnitBaseProvider.Instance.GetDataById(GetSelectId());
        if(xingHun!=null)
        {
            m_ModleName.spriteName = xingHun.StarSoulName;
        }
        RefreshFreeRed();
        ItenRedPoint();
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdataStarSoulPanel, RefreshPanel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdataStarSoulLevelUp, PlayAttrEff);
        if (FakeObj != null)
        {
            FakeObj.HideFakeObj(false);
        }
    }
    /// <summary>
    /// Unregisters through OnDisable first, then hides the fake object with true instead of the
    /// false used on disable.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        if (FakeObj != null)
        {
            FakeObj.HideFakeObj(true);
        }
    }


    /// <summary>
    /// Does nothing until InitInspector has bound FakeTexture. Otherwise it loads model nId into
    /// the scene's fake-object slot and points the UI texture at the render target of the camera on
    /// FakeObjRoot.
    /// </summary>
    private void UpdateFakeObj(int nId)
    {
        if (FakeTexture != null)
        {
            FakeObj.initFakeObject(nId, GameManager.gameManager.ActiveScene.FakeObjTrans, Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow, null, null, -1, -1);
            FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        }
    }
    //刷新免费洗属性红点
    public void RefreshFreeRed()
    {
        // Each mission chunk packs a stamp in value / 100 and a count in value % 100. For example,
        // 12303 gives stamp 123 and count 3.
        int MissionStar_MissionChunk1 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.eMissionDataId_MissionStar_MissionChunk1);
        int refreshCount1 = MissionStar_MissionChunk1 % 100;
        // When the monthly check returns something other than the stored stamp, the stored count
        // is read as 0.
        if (Shark.TimeCheckHelp.CheckRefreshTime(MissionStar_MissionChunk1 / 100, Shark.ERefreshType.Time_Month) != MissionStar_MissionChunk1 / 100)
        {
            refreshCount1 = 0;
        }

        int MissionStar_MissionChunk2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.eMissionDataId_MissionStar_MissionChunk2);
        int refreshCount2 = MissionStar_MissionChunk2 % 100;
        if (Shark.TimeCheckHelp.CheckRefreshTime(MissionStar_MissionChunk2 / 100, Shark.ERefreshType.Time_Month) != MissionStar_MissionChunk2 / 100)
        {
            refreshCount2 = 0;
        }
        // The red point shows while count1 stays below 3 plus count2. Counts 2 and 0 give 1 and
        // show it; counts 3 and 0 give 0 and hide it.
        int redpoint = 3 + refreshCount2 - refreshCount1;
        if (redpoint > 0)
        {
            m_FreeRed.SetActive(true);
        }
        else
        {
            m_FreeRed.SetActive(false);
        }
    }
    public void ItenRedPoint()
    {
        // The red point shows as soon as at least one experience item is in the backpack.
        int count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ExpItemId);
        if (count < 1)
        {
            m_ItemRedPoint.SetActive(false);
        }
        else
        {
            m_ItemRedPoint.SetActive(true);
        }
    }
    /// <summary>
    /// These getters read the player's live star soul data on every call, so each Init method works
    /// from current values.
    /// </summary>
    public int GetStarSoulLevel()
    {
        return GameManager.gameManager.PlayerDataPool.XingHunData.XingHunLvl;
    }
    public int GetSelectId()
    {
        return GameManager.gameManager.PlayerDataPool.XingHunData.XingHunSelectId;
    }
    public int GetStarSoulExp()
    {
        return GameManager.gameManager.PlayerDataPool.XingHunData.XingHunExp;
    }
    #region 初始化面板
    /// <summary>
    /// Binds every widget by its fixed position in the AttributeList lists, so the prefab's list
    /// order must match these indexes. It has to run before any other method touches the fields,
    /// which is why Awake calls it first.
    /// </summary>
    private void InitInspector()
    {
        AttributeList m_attrList = transform.GetComponent<AttributeList>();

        m_ActItem = new GameObject[10];
        m_NoActItem = new GameObject[10];
        m_ActLine = new GameObject[10];
        m_NoActEff = new GameObject[10];
        m_AttrEff = new GameObject[3];
        m_Item = new UISprite[10];
        m_Line = new UISprite[10];
        m_Guang = new UISprite[10];

        m_NextAttItem = new UILabel[3];
        m_CurAttItem = new UILabel[3];
        m_AttName = new UILabel[3];
        m_Zi = new UILabel[10];

        // Game objects: 0–9 are active nodes, 10–19 inactive nodes and 20–29 progress lines. From
        // 30 come the panel parts, with 40–49 holding the inactive-node effects and 50–53 the star
        // soul effect, description, button and full-level marker.
        List<GameObject> lstObj = m_attrList.m_lstGameObj;
        m_ActItem[0] = lstObj[0];
        m_ActItem[1] = lstObj[1];
        m_ActItem[2] = lstObj[2];
        m_ActItem[3] = lstObj[3];
        m_ActItem[4] = lstObj[4];
        m_ActItem[5] = lstObj[5];
        m_ActItem[6] = lstObj[6];
        m_ActItem[7] = lstObj[7];
        m_ActItem[8] = lstObj[8];
        m_ActItem[9] = lstObj[9];

        m_NoActItem[0] = lstObj[10];
        m_NoActItem[1] = lstObj[11];
        m_NoActItem[2] = lstObj[12];
        m_NoActItem[3] = lstObj[13];
        m_NoActItem[4] = lstObj[14];
        m_NoActItem[5] = lstObj[15];
        m_NoActItem[6] = lstObj[16];
        m_NoActItem[7] = lstObj[17];
        m_NoActItem[8] = lstObj[18];
        m_NoActItem[9] = lstObj[19];

        m_ActLine[0] = lstObj[20];
        m_ActLine[1] = lstObj[21];
        m_ActLine[2] = lstObj[22];
        m_ActLine[3] = lstObj[23];
        m_ActLine[4] = lstObj[24];
        m_ActLine[5] = lstObj[25];
        m_ActLine[6] = lstObj[26];
        m_ActLine[7] = lstObj[27];
        m_ActLine[8] = lstObj[28];
        m_ActLine[9] = lstObj[29];

        m_NextAttPanel = lstObj[0 + 30];
        m_ExpItem = CheckAndAddComp<UIItemCtrl>(lstObj[2 + 30]);
        m_FreeRed = lstObj[3 + 30];
        m_ItemRedPoint = lstObj[4 + 30];
        m_CombatEffectRoot = lstObj[5 + 30];
        m_ItemEff = lstObj[6 + 30];
        m_AttrEff[0] = lstObj[7 + 30];
        m_AttrEff[1] = lstObj[8 + 30];
        m_AttrEff[2] = lstObj[9 + 30];
        m_NoActEff[0] = lstObj[10 + 30];
        m_NoActEff[1] = lstObj[11 + 30];
        m_NoActEff[2] = lstObj[12 + 30];
        m_NoActEff[3] = lstObj[13 + 30];
        m_NoActEff[4] = lstObj[14 + 30];
        m_NoActEff[5] = lstObj[15 + 30];
        m_NoActEff[6] = lstObj[16 + 30];
        m_NoActEff[7] = lstObj[17 + 30];
        m_NoActEff[8] = lstObj[18 + 30];
        m_NoActEff[9] = lstObj[19 + 30];
        m_StarSoulEff = lstObj[20 + 30];

        m_Dic = lstObj[21 + 30];
        m_btn = lstObj[22 + 30];
        m_FullLvl = lstObj[23 + 30];

        // Sprites: 0–9 are node icons, 10–19 glow sprites, 20–29 line sprites, and 30 is the model
        // name sprite.
        List<UISprite> lstSprite = m_attrList.m_lstSprite;
        m_Item[0] = lstSprite[0];
        m_Item[1] = lstSprite[1];
        m_Item[2] = lstSprite[2];
        m_Item[3] = lstSprite[3];
        m_Item[4] = lstSprite[4];
        m_Item[5] = lstSprite[5];
        m_Item[6] = lstSprite[6];
        m_Item[7] = lstSprite[7];
        m_Item[8] = lstSprite[8];
        m_Item[9] = lstSprite[9];

        m_Guang[0] = lstSprite[10];
        m_Guang[1] = lstSprite[11];
        m_Guang[2] = lstSprite[12];
        m_Guang[3] = lstSprite[13];
        m_Guang[4] = lstSprite[14];
        m_Guang[5] = lstSprite[15];
        m_Guang[6] = lstSprite[16];
        m_Guang[7] = lstSprite[17];
        m_Guang[8] = lstSprite[18];
        m_Guang[9] = lstSprite[19];

        m_Line[0] = lstSprite[20];
        m_Line[1] = lstSprite[21];
        m_Line[2] = lstSprite[22];
        m_Line[3] = lstSprite[23];
        m_Line[4] = lstSprite[24];
        m_Line[5] = lstSprite[25];
        m_Line[6] = lstSprite[26];
        m_Line[7] = lstSprite[27];
        m_Line[8] = lstSprite[28];
        m_Line[9] = lstSprite[29];

        m_ModleName = lstSprite[30];

        // Labels: 0–2 are next-level values, 3–5 current values and 6–8 attribute names. 9–12 are
        // step, experience, item count and power, and 13–22 are the node labels.
        List<UILabel> lstLabel = m_attrList.m_lstLabel;
        m_NextAttItem[0] = lstLabel[0];
        m_NextAttItem[1] = lstLabel[1];
        m_NextAttItem[2] = lstLabel[2];
        m_CurAttItem[0] = lstLabel[3];
        m_CurAttItem[1] = lstLabel[4];
        m_CurAttItem[2] = lstLabel[5];
        m_AttName[0] = lstLabel[6];
        m_AttName[1] = lstLabel[7];
        m_AttName[2] = lstLabel[8];
        m_StepName = lstLabel[0 + 9];
        m_Exp = lstLabel[1 + 9];
        m_ExpItemNum = lstLabel[2 + 9];
        m_AttrPowerByLevel = lstLabel[3 + 9];
        m_Zi[0] = lstLabel[13];
        m_Zi[1] = lstLabel[14];
        m_Zi[2] = lstLabel[15];
        m_Zi[3] = lstLabel[16];
        m_Zi[4] = lstLabel[17];
        m_Zi[5] = lstLabel[18];
        m_Zi[6] = lstLabel[19];
        m_Zi[7] = lstLabel[20];
        m_Zi[8] = lstLabel[21];
        m_Zi[9] = lstLabel[22];

        // The buttons are wired once here by position: 0 is free roll, 1 is help and 2 is item
        // cultivation.
        List<UIButton> lstUIButton = m_attrList.m_lstUIButton;
        lstUIButton[0].onClick.Add(new EventDelegate(OnClickFreeRoll));
        lstUIButton[1].onClick.Add(new EventDelegate(OnClickHelp));
        lstUIButton[2].onClick.Add(new EventDelegate(OnClickItemCultivate));
        FakeTexture = m_attrList.m_lstTexture[0];
    }


    /// <summary>
    /// Handler for the level-up event. Any argument other than 2 plays the rise effect on the three
    /// attribute roots, then PleyAddExpEff picks the star soul effect. For example, 1 gives the
    /// attribute effects plus the _03 effect, while 2 gives only the _02 effect.
    /// </summary>
    public void PlayAttrEff(int IsEff)
    {
        if (IsEff != 2)
        {
            for (int i = 0; i < 3; i++)
            {
                EffectManager.Instance.CreateEffect("UIEffect/BG_ui_xuemaironghe_shuxingtisheng_01", m_AttrEff[i], 0, "BG_UI_StarSoul_01", 2000, null, false);
            }
        }

        PleyAddExpEff(IsEff);
    }

    /// <summary>
    /// Outline colors for reached node labels, indexed by the level row's Icon value from 0 to 4.
    /// m_Col below holds the matching label colors at the same indexes.
    /// </summary>
    private string[] m_Eff = new string[]
    {
        "0e2777ff",
        "591585ff",
        "77380eff",
        "77220eff",
        "763d00ff"
    };

    private string[] m_Col = new string[]
    {
        "[eff3ffff]",
        "[f5efffff]",
        "[fffaefff]",
        "[fff2efff]",
        "[fffaefff]"
    };

    //读表改颜色
    public void InitColor()
    {
        // Works only on the nine level ids of the current step: Step 2 covers ids 10 to 18,
        // written to node slots 1 to 9 in order. Icon picks the node and line sprite names. Labels
        // above the current level get one fixed color pair, while reached ones take the
        // Icon-indexed colors.
        int lv = GetStarSoulLevel();
        Shark.FB_XingHunLevelUp dataById = FB_XingHunLevelUpProvider.Instance.GetDataById(lv);
        if (dataById == null)
        {
            return;
        }
        int Step = dataById.Step;
        int index = 1;
        string iconName;
        for (int i = (Step - 1) * 9 + 1; i <= Step * 9; i++)
        {
            Shark.FB_XingHunLevelUp temp = FB_XingHunLevelUpProvider.Instance.GetDataById(i);
            if (temp != null)
            {
                // Each pooled builder is returned to MyStrBuilder right after ToString, so none is
                // held across iterations.
                System.Text.StringBuilder itemBuilder = MyStrBuilder.Get();
                itemBuilder.Append("StarSoulItem_");
                itemBuilder.Append(temp.Icon);
                iconName = itemBuilder.ToString();
                MyStrBuilder.Recycle(itemBuilder);

                m_Item[index].spriteName = iconName;

                System.Text.StringBuilder lineBuilder = MyStrBuilder.Get();
                lineBuilder.Append("StarSoulLine_");
                lineBuilder.Append(temp.Icon);
                iconName = lineBuilder.ToString();
                MyStrBuilder.Recycle(lineBuilder);

                m_Line[index].spriteName = iconName;
            }
            // Compares the row id with the current level id, so every id above lv is drawn as not
            // reached.
            if (i > lv)
            {

                m_Zi[index].effectColor = UIManager.Instance().getColorByString("3e3e3eff");
                UIManager.SetLabelColor(m_Zi[index], "[efefefff]");

            }
            else
            {

                // Only Icon values 0 to 4 have entries in m_Eff and m_Col. Other values leave the
                // label colors as they were.
                if (System.Convert.ToInt32(temp.Icon) >= 0 && System.Convert.ToInt32(temp.Icon) <= 4)
                {

                    m_Zi[index].effectColor = UIManager.Instance().getColorByString(m_Eff[System.Convert.ToInt32(temp.Icon)]);

                    UIManager.SetLabelColor(m_Zi[index], m_Col[System.Convert.ToInt32(temp.Icon)]);
                }
            }

            index++;
        }
    }



    private int GetShowFakeObjId()
    {
        // Returns the selected unit's FakeObjId, or -1 when the selection has no row in the unit
        // table.
        int selectId = GetSelectId();
        Shark.FB_XingHunUnitBase dataById = FB_XingHunUnitBaseProvider.Instance.GetDataById(selectId);
        if (dataById != null)
        {
            return dataById.FakeObjId;
        }
        return -1;
    }

    #region 按钮方法
    public void OnClickHelp()
    {
        // Literal backslash-n sequences in dictionary entry 4311 are turned into real line breaks
        // before the box opens.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(4311).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(4310), NGUIText.Alignment.Left);
    }

    //刷新
    public void InitPanel()
    {
        // The step name is set only for steps 1 to FullJie and is otherwise left as it was. The
        // experience label reads have/need, so 30 gathered toward a 120 requirement shows 30/120.
        int lv = GetStarSoulLevel();
        int havexp = GetStarSoulExp();
        Shark.FB_XingHunLevelUp dataById = FB_XingHunLevelUpProvider.Instance.GetDataById(lv);
        if (dataById == null)
        {
            return;
        }

        if (dataById.Step > 0 && dataById.Step <= this.FullJie)
        {
            this.m_StepName.text = Utils.GetStepName(dataById.Step, false);
        }
        this.m_Exp.text = (havexp).ToString() + "/" + (dataById.EXP).ToString();
    }

    public void JugleFullLvl()
    {
        // At step FullJie or above and sub-level 9 or above, hides the description and button and
        // shows the full-level marker. Any other level reverses all three.
        int lv = GetStarSoulLevel();
        int havexp = GetStarSoulExp();
        Shark.FB_XingHunLevelUp dataById = FB_XingHunLevelUpProvider.Instance.GetDataById(lv);
        if (dataById == null)
        {
            return;
        }
        if (dataById.Step >= FullJie && dataById.SubLevel >= FullLvl)
        {
            m_Dic.SetActive(false);
            m_btn.SetActive(false);
            m_FullLvl.SetActive(true);
        }
        else
        {
            m_Dic.SetActive(true);
            m_btn.SetActive(true);
            m_FullLvl.SetActive(false);
        }
    }

    //作战力
    public void InitPowerByLevel()
    {
        // Sums Ratio times value over the current level's attributes that have a power row and a
        // positive value. Each product is truncated separately, so ratio 1.5 with value 7 adds 10,
        // not 10.5.
        int lv = GetStarSoulLevel();
        Shark.FB_XingHunLevelUp dataById = FB_XingHunLevelUpProvider.Instance.GetDataById(lv);
        if (dataById == null)
        {
            return;
        }


        int allatt = 0;
        for (int i = 0; i < dataById.AttrIdListLength; i++)
        {
            Shark.FB_AttrPowerBase dataById1 = FB_AttrPowerBaseProvider.Instance.GetDataById(dataById.GetAttrIdList(i));
            if (dataById1 != null)
            {
                if (dataById.GetAttrValueList(i) > 0)
                {
                    allatt += (int)(dataById1.Ratio * dataById.GetAttrValueList(i));
                }
            }
        }
        m_AttrPowerByLevel.text = allatt.ToString();

    }

    //物品数量
    public void InitLevelUpItem()
    {
        // Reuses the slot's existing item or creates one, clears it, then sets the experience item
        // id and the backpack count before ChangeItem redraws the slot.
        int item = ExpItemId;
        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(item);
        Games.Item.CItem cItem = this.m_ExpItem.Item;
        if (cItem == null)
        {
            cItem = new Games.Item.CItem();
        }
        cItem.CleanUp();
        cItem.ItemId = item;
        cItem.ItemCount = itemCount;

        this.m_ExpItem.ChangeItem(cItem);
        string nstr = "";
        // A count of zero or less is shown as a colored 0, giving 0/1. Otherwise the plain count
        // is used, as in 5/1, with 1 as the needed amount.
        if (itemCount <= 0)
        {
            nstr = ChatTool.SetTextColor(ColorManager.UINeedGoldColor[1], "0");
        }
        else
        {
            nstr = itemCount.ToString();
        }
        this.m_ExpItem.SetCountLabel(nstr + "/1");
        this.m_ExpItem.SetNeedCount(1, true, false);
    }
    public void InitLevelItem()
    {
        // Clears all nine node effects first. It then marks sub-levels 1 to SubLevel as reached
        // with full-width lines, and the rest as unreached with zero-width lines.
        for (int j = 1; j <= 9; j++)
        {
            m_NoActEff[j].SetActive(false);
        }
        int nlv = GetStarSoulLevel();
        int havexp = GetStarSoulExp();
        Shark.FB_XingHunLevelUp dataById = FB_XingHunLevelUpProvider.Instance.GetDataById(nlv);
        if (dataById == null)
        {
            return;
        }
        for (int i = 1; i <= dataById.SubLevel; i++)
        {
            if (m_ActItem[i] == null || m_NoActItem[i] == null)
            {
                continue;
            }
            m_ActItem[i].SetActive(true);
            m_NoActItem[i].SetActive(false);
            m_ActLine[i].transform.localScale = new Vector3(1f, 1f, 1f);
        }
        for (int i = dataById.SubLevel + 1; i <= 9; i++)
        {

            if (m_ActItem[i] == null || m_NoActItem[i] == null)
            {
                continue;
            }

            m_ActItem[i].SetActive(false);
            m_NoActItem[i].SetActive(true);
            m_ActLine[i].transform.localScale = new Vector3(0, 1f, 1f);
        }
        // When a next node exists within the step, its line is scaled by the experience fraction,
        // for example 30 of 120 gives 0.25. Only that node's effect is switched on.
        if (dataById.SubLevel + 1 <= 9)
        {
            Shark.FB_XingHunLevelUp dataById2 = FB_XingHunLevelUpProvider.Instance.GetDataById(nlv + 1);
            if (dataById2 != null)
            {
                float xnum = havexp * 1f / dataById.EXP;
                m_ActLine[dataById.SubLevel + 1].transform.localScale = new Vector3(xnum, 1f, 1f);
            }
            for (int j = 1; j <= 9; j++)
            {
                if (j != (dataById.SubLevel + 1))
                {
                    m_NoActEff[j].SetActive(false);
                }
                else
                {
                    if (dataById.SubLevel == 9 && dataById.Step == this.FullJie)
                    {
                        //满级隐藏特效
                        m_NoActEff[j].SetActive(false);
                    }
                    else
                    {
                        //播放特效
                        m_NoActEff[j].SetActive(true);
                    }
                }
            }
        }

    }

    public void InitAttPanel()
    {
        // Fills next-level values from id nlv + 1, and current names and values from nlv. An
        // attribute id of -1 hides that slot, and a missing next row hides the whole next panel.
        int nlv = GetStarSoulLevel();
        Shark.FB_XingHunLevelUp dataById = FB_XingHunLevelUpProvider.Instance.GetDataById(nlv);
        if (dataById == null)
        {
            return;
        }
        Shark.FB_XingHunLevelUp dataById2 = FB_XingHunLevelUpProvider.Instance.GetDataById(nlv + 1);

        //满级不刷新下一级
        if (dataById2 == null)
        {
            m_NextAttPanel.SetActive(false);
        }
        else
        {
            //读取下一级所有属性
            for (int j = 0; j < dataById2.AttrIdListLength; j++)
            {
                if (dataById2.GetAttrIdList(j) == -1)
                {
                    m_NextAttItem[j].gameObject.SetActive(false);
                    continue;
                }
                else
                {
                    m_NextAttItem[j].gameObject.SetActive(true);
                    m_NextAttItem[j].text = UIManager.GetAttrValueTxt(dataById2.GetAttrValueList(j), (Shark.EPropertyType)dataById2.GetAttrIdList(j));
                }
            }
        }

        //读取当前级的属性作为基础属性
        for (int i = 0; i < dataById.AttrIdListLength; i++)
        {

            if (dataById.GetAttrIdList(i) == -1)
            {
                m_CurAttItem[i].gameObject.SetActive(false);
                continue;
            }
            else
            {
                m_CurAttItem[i].gameObject.SetActive(true);
                string atstr = UIManager.GetAttrNameById(dataById.GetAttrIdList(i));
                m_AttName[i].text = atstr;
                UITool.AdjustLabelXSpace(m_AttName[i], ":");
                m_CurAttItem[i].text = UIManager.GetAttrValueTxt(dataById.GetAttrValueList(i), ((Shark.EPropertyType)dataById.GetAttrIdList(i)), 0);
            }
        }

    }
    #endregion
    //初始化面板包括属性-------------------------
    public override void Awake()
    {
        // The node effects and the combat effect are created once here, with the node roots
        // hidden; InitLevelItem later switches them on.
        InitInspector();
        RefreshFreeRed();
        ItenRedPoint();
        for (int j = 1; j <= 9; j++)
        {
            m_NoActEff[j].SetActive(false);
            EffectManager.Instance.CreateEffect("UIEffect/BG_xinghun_01", m_NoActEff[j], 0, "zhandouli", -1, null, false);
        }
        EffectManager.Instance.CreateEffect("UIEffect/BG_ui_zhandouli_01_pop", m_CombatEffectRoot, 0, "zhandouli", -1, null, false);
        // Points the model texture at the fake-object camera's render target even before any model
        // is loaded.
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        RefreshPanel();
        // OnEnable is invoked directly after the first full draw, which registers the events and
        // loads the model.
        this.OnEnable();
    }

    /// <summary>
    /// Scans every level row and raises FullJie to the largest Step found. It never drops FullJie
    /// below its starting 20.
    /// </summary>
    private void GetMaxJie()
    {
        List<Shark.FB_XingHunLevelUp> listData = new List<Shark.FB_XingHunLevelUp>();
        listData = FB_XingHunLevelUpProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            Shark.FB_XingHunLevelUp data = listData[i];
            if (data.Step >= FullJie)
            {
                FullJie = data.Step;
            }
        }
    }

    //特定数值刷新面板-----------------
    public void RefreshPanel()
    {
        // Redraws every part of the panel from the player's current data. This is the handler for
        // the panel event and is also called once from Awake.
        InitColor();
        Shark.FB_XingHunUnitBase xingHun = FB_XingHunUnitBaseProvider.Instance.GetDataById(GetSelectId());
        if (xingHun != null)
        {
            m_ModleName.spriteName = xingHun.StarSoulName;
        }
        RefreshFreeRed();
        ItenRedPoint();
        InitPanel();
        InitPowerByLevel();
        InitLevelUpItem();
        InitLevelItem();
        InitAttPanel();
        JugleFullLvl();
    }
    #endregion
    //消耗升级-----------------
    public void OnClickItemCultivate()
    {
        // Without at least one experience item, shows tip 11647 and sends nothing.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ExpItemId) < 1)
        {
            MessageTipManager.ShowTips(11647);
            return;
        }

        EffectManager.Instance.CreateEffect(
            "UIEffect/BG_UI_SB_jindutiao_01",
            m_ItemEff,
            0,
            "BG_UI_xuemai_01",
            2000,
            null,
            false);
        // Sends the level-up request with OptType 2. This method does not redraw the panel;
        // RefreshPanel does that when the registered panel event is raised.
        Shark.CG_XingHunLevelUp cmd = new Shark.CG_XingHunLevelUp();
        cmd.OptType = 2;
        Shark.NetworkSystem.Instance.SendMessage(cmd);
    }

    //经验升级特效
    public void PleyAddExpEff(int IsLevelUp)
    {
        // Argument 1 plays the _03 effect and any other value plays the _02 effect, both on
        // m_StarSoulEff.
        if (IsLevelUp != 1)
        {
            EffectManager.Instance.CreateEffect("UIEffect/BG_xinghun_02", m_StarSoulEff, 0, "BG_UI_StarSoul_01", 2000, null, false);
        }
        else
        {
            EffectManager.Instance.CreateEffect("UIEffect/BG_xinghun_03", m_StarSoulEff, 0, "BG_UI_StarSoul_01", 2000, null, false);
        }
    }
    //免费洗属性
    public void OnClickFreeRoll()
    {
        UIManager.ShowUI(433, null);
    }
}
