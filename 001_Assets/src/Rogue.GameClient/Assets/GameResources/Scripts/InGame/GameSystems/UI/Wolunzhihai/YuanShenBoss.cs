/*
 * Drives a Unity NGUI panel that lists world bosses grouped into numbered layers, lets the player
 * pick a layer and a boss, and shows that boss's model, requirements, rewards, elemental stats,
 * kill history and follow state. Awake binds widgets, works out a starting layer from the player's
 * combat value and YuanShen level, builds the boss list and layer buttons, then selects the first
 * boss. Most refresh methods read CurSelectId or m_Ceng, so the selection must be set before they
 * run. A per-frame timer keeps alive/dead state and respawn countdowns current, and follow changes
 * round-trip through a network request and an event.
 */
using System;
using System.Collections.Generic;
using Games.FakeObject;
using Games.GlobeDefine;
using Games.Item;
using Shark;
using UnityEngine;

/// <summary>
/// Layer numbers come from boss table rows whose Class divided by 100 equals 15, with Class % 100
/// as the layer; scene-class rows for a layer are looked up at id 1809 + layer.
/// </summary>
public class YuanShenBoss : ComponentBase
{
    private UIGrid m_LeftList;
    private GameObject m_CengPanel;
    private UIGrid m_CengList;

    private GameObject m_UnitPrefab;

    private FakeObject m_FakeObj;
    private GameObject m_Attr;
    private GameObject m_BossShowList;

    private UILabel m_Desc;
    private UILabel m_Level;
    private UILabel m_Efficiency;
    private UILabel m_DropEquip;

    private GameObject m_CengBtn;
    private GameObject m_BossDrop;
    private GameObject m_CengPrefab;

    private GameObject KillInfoPanel;
    private UILabel[] AttrValue;
    private UILabel[] KillList;
    private UILabel Notice;
    private UILabel TireLabel;
    private GameObject AttentionSprite;
    private UIAtlas m_Atlas;

    private UITexture m_FakeTexture;
    private UICenterOnChild CenterOnChild;

    /// <summary>
    /// Currently shown layer, 1-based; it picks which bosses InitLeftList shows and which
    /// scene-class row InitAttrList reads.
    /// </summary>
    public int m_Ceng = 1;
    /// <summary>
    /// Highest layer whose YuanShen level limit the player meets, found in InitSelectionCeng; stays
    /// 1 if none qualify.
    /// </summary>
    public int m_YuanshenCeng = 1;
    /// <summary>
    /// Highest layer whose power limit the player's combat value meets, found in InitSelectionCeng;
    /// stays 1 if none qualify.
    /// </summary>
    public int m_PowerCeng = 1;
    /// <summary>
    /// Holds the layer chosen at startup by InitSelectionCeng; later layer picks change m_Ceng but
    /// not this.
    /// </summary>
    private int vRecommend = 0;
    private int MaxPostion = 0;
    private GameObject BossBtn;
    private UIScrollView m_CengScrollView;
    /// <summary>
    /// Number of distinct layers among the qualifying boss rows; sizes the layer button list and
    /// the scroll clamp.
    /// </summary>
    private int BossCount = 0;
    /// <summary>
    /// Boss table id of the selected unit; -1 until a valid unit is clicked, and lookups made with
    /// -1 return early.
    /// </summary>
    private int CurSelectId = -1;
    /// <summary>
    /// Read through each time, so attention and respawn queries always see the current player data
    /// pool.
    /// </summary>
    private WorldBossData BossData
    {
        get { return GameManager.gameManager.PlayerDataPool.WorldBossData; }
    }

    /// <summary>
    /// Boss attribute values for the tip; filled in InitBossInfoPanel in the same order as the
    /// string ids in m_StrId.
    /// </summary>
    List<long> m_AttrNum = new List<long>();
    List<int> m_StrId = new List<int>();
    Vector3 m_AttrTipPos = new Vector3(-58f, -48f, 0f);
    GameObject m_bossAttrShowGo;
    UILabel m_bossAttrShowLabel;
    /// <summary>
    /// Distinct layer numbers already counted, so repeated Class values for the same layer add to
    /// BossCount once.
    /// </summary>
    List<int> BossClass = new List<int>();

    /// <summary>
    /// The order matters: InitInspector also computes BossCount and m_Ceng, which InitLeftList and
    /// InitCengList need; InitLeftList selects the first boss so CurSelectId is set before
    /// InitAttrList and OnEnable run.
    /// </summary>
    public override void Awake()
    {
        // Five string ids, matched by index with the five values InitBossInfoPanel puts into
        // m_AttrNum; keep both lists the same length and order.
        m_StrId.Add(0);
        m_StrId.Add(30);
        m_StrId.Add(252);
        m_StrId.Add(254);
        m_StrId.Add(256);



        InitInspector();

        Init();

        InitLeftList();

        InitAttrList();

        InitCengList();

        OnEnable();

        // The frame timer is what makes Update, and so InitKillTime, run each frame.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Binds widgets by fixed index into the component's attribute lists, so these indices must
    /// match how the prefab fills those lists.
    /// </summary>
    private void InitInspector()
    {
        AttributeList vAttrList = GetAttrList();

        List<GameObject> aLstGameobj = vAttrList.m_lstGameObj;
        List<UILabel> aLstLabel = vAttrList.m_lstLabel;
        List<UITexture> aLstTexture = vAttrList.m_lstTexture;
        List<UIButton> aLstBtn = vAttrList.m_lstUIButton;

        m_LeftList = aLstGameobj[0].GetComponent<UIGrid>();
        CenterOnChild = m_LeftList.GetComponent<UICenterOnChild>();

        m_CengPanel = aLstGameobj[1];
        m_CengList = aLstGameobj[2].GetComponent<UIGrid>();
        m_UnitPrefab = aLstGameobj[3];
        m_Attr = aLstGameobj[4];
        m_BossShowList = aLstGameobj[5];
        m_CengPrefab = aLstGameobj[6];
        m_BossDrop = aLstGameobj[7];

        KillInfoPanel = aLstGameobj[11];
        AttentionSprite = aLstGameobj[12];
        m_CengScrollView = aLstGameobj[13].GetComponent<UIScrollView>();
        m_bossAttrShowGo = aLstGameobj[14];

        m_Desc = aLstLabel[0];
        m_Level = aLstLabel[1];
        m_Efficiency = aLstLabel[2];
        m_DropEquip = aLstLabel[3];
        TireLabel = aLstLabel[4];
        m_bossAttrShowLabel = aLstLabel[5];

        m_FakeTexture = aLstTexture[0];

        // Button index 0 both opens the layer list and, via m_CengBtn, shows the current layer
        // label.
        aLstBtn[0].onClick.Add(new EventDelegate(OnClickShowCengList));
        aLstBtn[1].onClick.Add(new EventDelegate(OnclickHelpBtn));
        aLstBtn[2].onClick.Add(new EventDelegate(OnClickEnterBtn));
        aLstBtn[3].onClick.Add(new EventDelegate(OnClickCloseCengList));
        aLstBtn[4].onClick.Add(new EventDelegate(OnBossInfoBtnClick));
        BossBtn = aLstBtn[4].gameObject;

        aLstBtn[5].onClick.Add(new EventDelegate(OnKillInfoPanelBtnClick));
        aLstBtn[7].onClick.Add(new EventDelegate(OnCloseKillInfoBtnClick));
        aLstBtn[8].onClick.Add(new EventDelegate(OnAttentionBtnClick));
        aLstBtn[9].onClick.Add(new EventDelegate(OnShopBtnClick));

        m_CengBtn = aLstBtn[0].gameObject;

        m_FakeObj = new FakeObject();

        // The model is drawn by the fake-object camera into its render texture, which this
        // UITexture shows.
        m_FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        // Exactly five kill-record labels, found by path under the kill-info panel;
        // InitKillInfoPanel shows at most this many entries.
        KillList = new UILabel[5];
        KillList[0] = transform.Find("LeftRoot/KillInfoPanel/InfoList/Desc1").GetComponent<UILabel>();
        KillList[1] = transform.Find("LeftRoot/KillInfoPanel/InfoList/Desc2").GetComponent<UILabel>();
        KillList[2] = transform.Find("LeftRoot/KillInfoPanel/InfoList/Desc3").GetComponent<UILabel>();
        KillList[3] = transform.Find("LeftRoot/KillInfoPanel/InfoList/Desc4").GetComponent<UILabel>();
        KillList[4] = transform.Find("LeftRoot/KillInfoPanel/InfoList/Desc5").GetComponent<UILabel>();
        Notice = transform.Find("LeftRoot/KillInfoPanel/Notice").GetComponent<UILabel>();
        // Runs last because it writes the layer label onto m_CengBtn, which is assigned above.
        InitSelectionCeng();
    }

    /// <summary>
    /// Counts distinct layers, then picks the starting layer as the larger of the power-based and
    /// YuanShen-based layers the player qualifies for.
    /// </summary>
    private void InitSelectionCeng()
    {
        List<FB_WorldBoss> _List = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < _List.Count; i++)
        {
            int _config = _List[i].Class;
            // Example: Class 1503 gives 1503 / 100 = 15, so it qualifies, and 1503 % 100 = 3 is
            // its layer.
            int _ceng = _List[i].Class % 100;
            if (_config / 100 == 15 && !BossClass.Contains(_ceng))
            {
                BossCount++;
                BossClass.Add(_ceng);
            }
        }


        long battle = GameManager.gameManager.PlayerDataPool.AttrData.CombatValue;
        long yuanshen = GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel;

        // Later layers overwrite earlier ones, so each result is the highest qualifying layer, not
        // the first. Example: combat meets layers 1 to 3 and YuanShen level meets 1 to 5, giving
        // m_PowerCeng 3, m_YuanshenCeng 5 and m_Ceng 5.
        for (int i = 1; i <= BossCount; i++)
        {
            FB_SceneClass vData = FB_SceneClassProvider.Instance.GetDataById(1809 + i);
            if (vData == null)
            {
                // A missing scene-class row ends the method here, so m_Ceng, vRecommend and the
                // layer label are left unchanged.
                return;
            }

            if (battle >= vData.PowerLimit)
            {
                m_PowerCeng = i;
            }

            if (yuanshen >= vData.YuanShenLevelLimit)
            {
                m_YuanshenCeng = i;
            }
        }


        if (m_YuanshenCeng > m_PowerCeng)
        {
            m_Ceng = m_YuanshenCeng;
        }
        else
        {
            m_Ceng = m_PowerCeng;
        }

        vRecommend = m_Ceng;
        m_CengBtn.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(410050, m_Ceng);
    }

    private void OnShopBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        // The shop ids are sent through an event only in the ShowUI callback, after the shop UI is
        // available to receive it.
        UIManager.ShowUI(572, (vSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetShopId, 700, 650101, 650110, 650111);
        });
    }

    /// <summary>
    /// Refreshes the model and elemental stats for the current selection and starts listening for
    /// follow updates; OnDisable removes the same handler, so the two must stay paired.
    /// </summary>
    public override void OnEnable()
    {
        InitModel();
        InitBossAttrShow();

        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_UpdateBossAttention, UpdateWorldBossAttention);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_UpdateBossAttention, UpdateWorldBossAttention);
        // Hides the model, then the reference is dropped so the next InitModel builds a fresh fake
        // object.
        OnDestroy();

        m_FakeObj = null;
    }

    public void OnShow()
    {
    }

    public void OnHide()
    {
    }

    /// <summary>
    /// Pre-creates seven boss units under the list so InitLeftList usually reuses children instead
    /// of instantiating.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < 7; i++)
        {
            UnityEngine.Object.Instantiate<GameObject>(m_UnitPrefab, m_LeftList.transform).SetActive(true);
        }

        m_Desc.text = StrDictionary.GetClientDictionaryString(650005);
    }

    /// <summary>
    /// Fills the boss list for layer m_Ceng by reusing children in order, creating more only when
    /// the layer has more bosses than children.
    /// </summary>
    public void InitLeftList()
    {
        List<FB_WorldBoss> _List = FB_WorldBossProvider.Instance.ListData;
        GameObject vGo;
        int nUnitActiveCount = 0;
        for (int i = 0; i < _List.Count; i++)
        {
            int nClass = _List[i].Class;
            if (nClass / 100 == 15)
            {
                if (nClass % 100 == m_Ceng)
                {
                    // Children are reused by index; one is created only when the count of active
                    // units reaches the current child count.
                    if (nUnitActiveCount >= m_LeftList.transform.childCount)
                    {
                        UnityEngine.Object.Instantiate<GameObject>(m_UnitPrefab, m_LeftList.transform);
                    }
                    vGo = m_LeftList.transform.GetChild(nUnitActiveCount).gameObject;
                    vGo.SetActive(true);
                    nUnitActiveCount++;

                    UIEventListener.Get(vGo).onClick = OnBossUnitBtnClick;

                    // The unit's name holds the boss id; click handling and InitKillTime parse it
                    // back to find the boss.
                    vGo.name = _List[i].Id.ToString();

                    ResetUnit(vGo.transform, _List[i]);
                }
            }
        }
        // Leftover children are hidden and named "-1" so the parse-and-skip checks ignore them.
        for (int i = nUnitActiveCount; i < m_LeftList.transform.childCount; i++)
        {
            vGo = m_LeftList.transform.GetChild(i).gameObject;
            vGo.name = "-1";
            vGo.SetActive(false);
        }
        m_LeftList.Reposition();
        // Selects the first unit; if the layer has no bosses that child is named "-1" and the
        // click returns after its sound, keeping the old selection.
        OnBossUnitBtnClick(m_LeftList.transform.GetChild(0).gameObject);
    }

    /// <summary>
    /// Sets up one unit's name with level, follow mark, type-specific widgets, icon and scene point
    /// from the boss row and its base-attribute row; returns early if either row is missing.
    /// </summary>
    private void ResetUnit(Transform trans, FB_WorldBoss vData)
    {
        if (vData == null)
        {
            return;
        }
        FB_RoleBaseAttr vBase = FB_RoleBaseAttrProvider.Instance.GetDataById(vData.Param);

        if (vBase == null)
        {
            return;
        }

        string vName = vBase.Name;

        SetButtonSelect(trans, false);

        Transform vSubTrans = trans.Find("Alive");
        if (vSubTrans != null)
        {
            Transform vTextTrans = vSubTrans.Find("Name");
            if (vTextTrans != null)
            {
                UIManager.SetLabel(vTextTrans.GetComponent<UILabel>(), vName + "Lv." + vBase.Level);
            }
        }


        vSubTrans = trans.Find("Attention");
        if (vSubTrans != null)
        {
            vSubTrans.gameObject.SetActive(BossData.IsAttentioned(vData.Id));
        }


        vSubTrans = trans.Find("Die");
        if (vSubTrans != null)
        {
            Transform vTextTrans = vSubTrans.Find("Name");
            if (vTextTrans != null)
            {
                UIManager.SetLabel(vTextTrans.GetComponent<UILabel>(), vName + "Lv." + vBase.Level);
            }
        }

        // Only the simple type keeps Other visible; other types also hide Time, which InitKillTime
        // only manages for the simple type.
        if (vData.Type == (int)WorldBossType.SimpleType)
        {
            trans.Find("Other").gameObject.SetActive(true);
        }
        else
        {
            trans.Find("Other").gameObject.SetActive(false);
            trans.Find("Time").gameObject.SetActive(false);
        }

        vSubTrans = trans.Find("Icon");
        if (vSubTrans != null)
        {
            UIManager.SetSprite(vSubTrans.GetComponent<GrayUISprite>(), vData.Icon);
        }

        int nScenePoint = 0;
        // For the double type Param is read as a group-point id and the scene point is its param
        // at index 3; other types use the base-attribute row's ScenePoint.
        if (vData.Type == (int)WorldBossType.DoubleType)
        {
            FB_GroupPoint _GroupPoint = FB_GroupPointProvider.Instance.GetDataById(vData.Param);
            if (_GroupPoint != null)
            {
                nScenePoint = _GroupPoint.GetParamList(3);
            }
        }
        else
        {
            if (vBase != null)
            {
                nScenePoint = vBase.ScenePoint;
            }
        }

        vSubTrans = trans.Find("ScenePoint");
        if (vSubTrans != null)
        {
            // The label is hidden when the scene point is zero or less.
            vSubTrans.gameObject.SetActive(nScenePoint > 0);
            if (nScenePoint > 0)
            {
                UIManager.SetLabel(vSubTrans.GetComponent<UILabel>(), nScenePoint.ToString());
            }
        }
    }

    /// <summary>
    /// Shows the selected boss's model, rebuilding the fake object only when none exists or the
    /// model id changed; the same id just unhides it.
    /// </summary>
    public void InitModel()
    {
        FB_WorldBoss vData = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (vData == null)
        {
            return;
        }

        if (m_FakeObj == null)
        {
            m_FakeObj = new FakeObject();
        }

        if (m_FakeObj.FakeObjectById == null)
        {
            m_FakeObj.initFakeObject(
                vData.FakeObjID,
                GameManager.gameManager.ActiveScene.FakeObjTrans,
                 GameDefine_Globe.EFakeObjType.MainPlayer,
                -1, -1, -1, -1, -1, -1, -1,
                EFakeObjActivityAvatarType.Type_UIShow
            );
        }
        else if (m_FakeObj.FakeObjectById.Id != vData.FakeObjID)
        {
            m_FakeObj.initFakeObject(
                vData.FakeObjID,
                GameManager.gameManager.ActiveScene.FakeObjTrans,
                 GameDefine_Globe.EFakeObjType.MainPlayer,
                -1, -1, -1, -1, -1, -1, -1,
                EFakeObjActivityAvatarType.Type_UIShow
            );
        }
        else
        {
            m_FakeObj.ShowFakeObj();
        }
    }

    /// <summary>
    /// Fills the layer requirement and reward area; the requirement comes from the current layer,
    /// not from the boss row.
    /// </summary>
    public void InitAttrList()
    {
        FB_WorldBoss vData = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (vData == null)
        {
            return;
        }

        FB_SceneClass vlevel = FB_SceneClassProvider.Instance.GetDataById(1809 + m_Ceng);
        if (vlevel == null) return;

        m_Level.text = StrDictionary.GetClientDictionaryString(650008, vlevel.YuanShenLevelLimit.ToString());

        FB_OfflineReward vReward = FB_OfflineRewardProvider.Instance.GetDataById(vData.OfflineExp);

        // Without an offline-reward row the panel shows the boss's item drop list; with one it
        // shows experience efficiency and drop level instead.
        if (vReward == null)
        {
            m_Efficiency.text = StrDictionary.GetClientDictionaryString(1662020);
            m_Attr.SetActive(false);
            InitBossShowList();
            m_BossDrop.SetActive(true);
        }
        else
        {
            m_Attr.SetActive(true);
            m_BossDrop.SetActive(false);
            m_Efficiency.text = Utils.GetExpString(vReward.YuanShenExp);
            // Only the last two digits of the first drop level are shown; for example a value of
            // 1205 displays as 5.
            m_DropEquip.text = (vReward.GetViewDroplevelList(0) % 100) + StrDictionary.GetClientDictionaryString(1662355);


            AttentionSprite.SetActive(BossData.IsAttentioned(CurSelectId));
        }
    }

    /// <summary>
    /// Builds one colored text line per elemental attribute the boss has above zero, colored by
    /// whether the player's matching attribute is below the boss value.
    /// </summary>
    private void InitBossAttrShow()
    {
        FB_WorldBoss vData = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (vData == null)
        {
            m_bossAttrShowGo.SetActive(false);
            return;
        }

        if (!m_bossAttrShowGo.activeSelf)
        {
            m_bossAttrShowGo.SetActive(true);
        }

        // Pooled builder; it goes back to the pool at the end, so no reference to it may be kept.
        var sb = MyStrBuilder.Get();
        if (vData.GoldAttackIce > 0)
        {
            // Each entry starts with a color tag and a line break, then the name, spacing, a
            // comparison color tag and the boss value.
            sb.AppendLine("[FFEAC5]").Append(StrDictionary.GetClientDictionaryString(251)).Append("   ").Append(GameManager.gameManager.PlayerDataPool.AttrData.GoldAttackIce < vData.GoldAttackIce ? "[FF5D6B]" : "[5FFFB9]").Append(vData.GoldAttackIce);
        }
        if (vData.GoldDefenceIce > 0)
        {
            sb.AppendLine("[FFEAC5]").Append(StrDictionary.GetClientDictionaryString(252)).Append("   ").Append(GameManager.gameManager.PlayerDataPool.AttrData.GoldDefenceIce < vData.GoldDefenceIce ? "[FF5D6B]" : "[5FFFB9]").Append(vData.GoldDefenceIce);
        }
        if (vData.GoldAttackFire > 0)
        {
            sb.AppendLine("[FFEAC5]").Append(StrDictionary.GetClientDictionaryString(253)).Append("   ").Append(GameManager.gameManager.PlayerDataPool.AttrData.GoldAttackFire < vData.GoldAttackFire ? "[FF5D6B]" : "[5FFFB9]").Append(vData.GoldAttackFire);
        }
        if (vData.GoldDefenceFire > 0)
        {
            sb.AppendLine("[FFEAC5]").Append(StrDictionary.GetClientDictionaryString(254)).Append("   ").Append(GameManager.gameManager.PlayerDataPool.AttrData.GoldDefenceFire < vData.GoldDefenceFire ? "[FF5D6B]" : "[5FFFB9]").Append(vData.GoldDefenceFire);
        }
        if (vData.GoldAttackThunder > 0)
        {
            sb.AppendLine("[FFEAC5]").Append(StrDictionary.GetClientDictionaryString(255)).Append("   ").Append(GameManager.gameManager.PlayerDataPool.AttrData.GoldAttackThunder < vData.GoldAttackThunder ? "[FF5D6B]" : "[5FFFB9]").Append(vData.GoldAttackThunder);
        }
        if (vData.GoldDefenceThunder > 0)
        {
            sb.AppendLine("[FFEAC5]").Append(StrDictionary.GetClientDictionaryString(256)).Append("   ").Append(GameManager.gameManager.PlayerDataPool.AttrData.GoldDefenceThunder < vData.GoldDefenceThunder ? "[FF5D6B]" : "[5FFFB9]").Append(vData.GoldDefenceThunder);
        }
        if (vData.GoldAttackElectric > 0)
        {
            sb.AppendLine("[FFEAC5]").Append(StrDictionary.GetClientDictionaryString(245)).Append("   ").Append(GameManager.gameManager.PlayerDataPool.AttrData.GoldAttackElectric < vData.GoldAttackElectric ? "[FF5D6B]" : "[5FFFB9]").Append(vData.GoldAttackElectric);
        }
        if (vData.GoldDefencekElectric > 0)
        {
            sb.AppendLine("[FFEAC5]").Append(StrDictionary.GetClientDictionaryString(246)).Append("   ").Append(GameManager.gameManager.PlayerDataPool.AttrData.GoldDefenceElectric < vData.GoldDefencekElectric ? "[FF5D6B]" : "[5FFFB9]").Append(vData.GoldDefencekElectric);
        }
        if (vData.GoldAttackForst > 0)
        {
            sb.AppendLine("[FFEAC5]").Append(StrDictionary.GetClientDictionaryString(247)).Append("   ").Append(GameManager.gameManager.PlayerDataPool.AttrData.GoldAttackForst < vData.GoldAttackForst ? "[FF5D6B]" : "[5FFFB9]").Append(vData.GoldAttackForst);
        }
        if (vData.GoldDefenceForst > 0)
        {
            sb.AppendLine("[FFEAC5]").Append(StrDictionary.GetClientDictionaryString(248)).Append("   ").Append(GameManager.gameManager.PlayerDataPool.AttrData.GoldDefenceForst < vData.GoldDefenceForst ? "[FF5D6B]" : "[5FFFB9]").Append(vData.GoldDefenceForst);
        }
        if (vData.GoldAttackSnow > 0)
        {
            sb.AppendLine("[FFEAC5]").Append(StrDictionary.GetClientDictionaryString(249)).Append("   ").Append(GameManager.gameManager.PlayerDataPool.AttrData.GoldAttackSnow < vData.GoldAttackSnow ? "[FF5D6B]" : "[5FFFB9]").Append(vData.GoldAttackSnow);
        }
        if (vData.GoldDefenceSnow > 0)
        {
            sb.AppendLine("[FFEAC5]").Append(StrDictionary.GetClientDictionaryString(250)).Append("   ").Append(GameManager.gameManager.PlayerDataPool.AttrData.GoldDefenceSnow < vData.GoldDefenceSnow ? "[FF5D6B]" : "[5FFFB9]").Append(vData.GoldDefenceSnow);
        }

        // TrimEnd drops trailing whitespace; if no attribute was above zero the builder is empty
        // and the whole block is hidden.
        m_bossAttrShowLabel.text = sb.ToString().TrimEnd();
        if (string.IsNullOrEmpty(sb.ToString()))
        {
            m_bossAttrShowGo.SetActive(false);
        }
        MyStrBuilder.Recycle(sb);
    }
    /// <summary>
    /// Fills one item slot per show-item id of the selected boss; the show list needs at least that
    /// many children, since slots are taken by index.
    /// </summary>
    public void InitBossShowList()
    {
        AttentionSprite.SetActive(BossData.IsAttentioned(CurSelectId));
        FB_WorldBoss vData = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (vData == null)
        {
            return;
        }

        for (int i = 0; i < vData.ShowItemIDListLength; i++)
        {
            Transform vTrans = m_BossShowList.transform.GetChild(i);
            UIItemCtrl vItemCtrl = this.CheckAndAddComp<UIItemCtrl>(vTrans.gameObject);

            if (vItemCtrl != null)
            {
                CItem _CItem = vItemCtrl.Item;

                if (_CItem == null)
                {
                    // Reuses the slot's existing item when there is one; CleanUp clears old state
                    // before the new item id is set.
                    _CItem = new CItem();
                }
                _CItem.CleanUp();

                _CItem.ItemId = vData.GetShowItemIDList(i);
                vItemCtrl.ChangeItem(_CItem, Utils.GetBitNumOfItemShowTypeList((int)WorldBossItemShowTypeList.TypeBit));
                vItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }

        AttentionSprite.SetActive(BossData.IsAttentioned(CurSelectId));
    }
    /// <summary>
    /// Parses the boss id from the clicked unit's name; non-numeric, negative or unknown ids leave
    /// the current selection as it is.
    /// </summary>
    public void OnBossUnitBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        int nBossId = -1;

        if (int.TryParse(go.name, out nBossId) == false)
        {
            return;
        }

        if (nBossId < 0)
        {
            return;
        }

        FB_WorldBoss vData = FB_WorldBossProvider.Instance.GetDataById(nBossId);
        if (vData == null)
        {
            return;
        }

        ClearAllButton();

        // Must be set before the refresh calls below, as each reads CurSelectId.
        CurSelectId = nBossId;

        SetButtonSelect(go.transform, true);

        CenterOnChild.CenterOn(go.transform);

        InitModel();

        InitBossAttrShow();

        InitAttrList();

        InitTirelabel();
    }

    private void ClearAllButton()
    {
        for (int i = 0; i < m_LeftList.transform.childCount; i++)
        {
            var vTrans = m_LeftList.transform.GetChild(i);
            SetButtonSelect(vTrans, false);
        }
    }

    /// <summary>
    /// A selected button is disabled so it cannot be clicked again, and the Select and UnSelect
    /// children are shown opposite to each other.
    /// </summary>
    private void SetButtonSelect(Transform trans, bool bSelect)
    {
        UIButton vBtn = trans.GetComponent<UIButton>();
        if (vBtn != null)
        {
            vBtn.isEnabled = !bSelect;
        }

        Transform vSubTrans = trans.Find("Button");
        if (vSubTrans != null)
        {
            Transform vSelect = vSubTrans.Find("Select");
            if (vSelect != null)
            {
                vSelect.gameObject.SetActive(bSelect);
            }

            vSelect = vSubTrans.Find("UnSelect");
            if (vSelect != null)
            {
                vSelect.gameObject.SetActive(!bSelect);
            }
        }

        vSubTrans = trans.Find("ButtonSelect");
        if (vSubTrans != null)
        {
            vSubTrans.gameObject.SetActive(bSelect);
        }
    }

    /// <summary>
    /// Runs every frame and updates alive/dead state, icon graying, respawn countdown and follow
    /// mark of simple-type units; other types and "-1" units are skipped.
    /// </summary>
    public void InitKillTime()
    {
        for (int i = 0; i < m_LeftList.transform.childCount; i++)
        {
            int nBossId = -1;
            var vTrans = m_LeftList.transform.GetChild(i);
            GameObject vGo = vTrans.gameObject;
            if (int.TryParse(vGo.name, out nBossId))
            {
                if (nBossId < 0)
                {
                    continue;
                }

                FB_WorldBoss vData = FB_WorldBossProvider.Instance.GetDataById(nBossId);
                if (vData == null)
                {
                    // A unit whose boss row is missing ends the whole pass, so units after it are
                    // not updated that frame.
                    return;
                }

                long nRelifeTime = BossData.GetBossRespawnTime(vData.Id);

                // A boss counts as alive once its respawn time is earlier than the current server
                // time.
                bool bIsAlive = nRelifeTime < ServerTimeHelper.CurServerTime;

                if (vData.Type == (int)WorldBossType.SimpleType)
                {
                    if (bIsAlive)
                    {
                        vGo.transform.Find("Alive").gameObject.SetActive(true);
                        vGo.transform.Find("Die").gameObject.SetActive(false);
                        vGo.transform.Find("Button/UnSelect").gameObject.SetActive(true);
                        vGo.transform.Find("Button/DieButton").gameObject.SetActive(false);
                        vGo.transform.Find("Time").gameObject.SetActive(false);
                        vGo.transform.Find("Time").gameObject.SetActive(false);

                        Transform vSubTrans = vGo.transform.Find("Icon");
                        if (vSubTrans != null)
                        {
                            GrayUISprite vSprite = vSubTrans.GetComponent<GrayUISprite>();
                            UIManager.SetSprite(vSprite, vData.Icon);

                            vSprite.ClearGray();
                        }
                    }
                    else
                    {
                        vGo.transform.Find("Alive").gameObject.SetActive(false);
                        vGo.transform.Find("Die").gameObject.SetActive(true);
                        vGo.transform.Find("Button/UnSelect").gameObject.SetActive(false);
                        vGo.transform.Find("Button/DieButton").gameObject.SetActive(true);
                        vGo.transform.Find("Time").gameObject.SetActive(true);
                        vGo.transform.Find("Time").GetComponent<UILabel>().text = UITool.GetLeftTimeString(nRelifeTime).ToString();

                        Transform vSubTrans = vGo.transform.Find("Icon");
                        if (vSubTrans != null)
                        {
                            GrayUISprite vSprite = vSubTrans.GetComponent<GrayUISprite>();
                            UIManager.SetSprite(vSprite, vData.Icon);

                            vSprite.SetGray();
                        }
                    }

                    GameObject vAttention = vGo.transform.Find("Attention").gameObject;
                    if (vAttention != null)
                    {
                        vAttention.gameObject.SetActive(BossData.IsAttentioned(vData.Id));
                    }
                }
            }
        }
    }

    public override void Update()
    {
        InitKillTime();
    }

    /// <summary>
    /// Creates one button per layer from BossCount down to 1, so the highest layer comes first;
    /// each name holds its layer number for OnClickChooseCeng.
    /// </summary>
    public void InitCengList()
    {
        GameObject vGo;

        for (int i = BossCount; i >= 1; i--)
        {
            vGo = UnityEngine.Object.Instantiate<GameObject>(m_CengPrefab, m_CengList.transform);
            vGo.SetActive(true);
            vGo.name = i.ToString();

            vGo.transform.Find("Text").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(410050, i);
            UIEventListener.Get(vGo).onClick = OnClickChooseCeng;
        }
    }

    public void OnClickChooseCeng(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        // The button name is the layer number set in InitCengList.
        int nValue = int.Parse(vGo.name);
        m_CengBtn.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(410050, nValue);
        m_CengPanel.SetActive(false);
        m_Ceng = nValue;
        // Rebuilding the list selects the layer's first boss, which in turn sets CurSelectId
        // before InitAttrList runs.
        InitLeftList();
        InitAttrList();
    }

    /// <summary>
    /// Scrolls the layer list so the current layer is in view, 45 units per row, with no offset for
    /// the first four layers.
    /// </summary>
    public void OnClickShowCengList()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        m_CengPanel.SetActive(true);

        MaxPostion = 45 * (BossCount - 4);
        int nValue = 0;
        if (m_Ceng <= 4)
        {
            nValue = 0;
        }
        else
        {
            // Example: with BossCount 10 and m_Ceng 7, MaxPostion is 45 * 6 = 270 and the offset
            // is min(45 * 3, 270) = 135.
            nValue = Mathf.Min(45 * (m_Ceng - 4), MaxPostion);
        }
        // Panel position and clip offset move by the same amount in opposite directions, so the
        // content shifts without the visible window moving; for offset 135 the y position becomes
        // 24 - 135 = -111.
        m_CengScrollView.panel.transform.localPosition = new Vector3(m_CengScrollView.panel.transform.localPosition.x, 24 - nValue, 0);
        m_CengScrollView.panel.clipOffset = new Vector2(0, nValue);
    }

    public void OnClickCloseCengList()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        m_CengPanel.SetActive(false);
    }

    public void OnclickHelpBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(650007).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(650006));
    }

    public void OnClickEnterBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        // Sends the selected boss id as it stands, -1 if nothing has been selected.
        BossData.RequestGotoWorldBoss(CurSelectId);
    }

    /// <summary>
    /// Called from OnDisable to hide the model; m_FakeObj is set to null only after this returns.
    /// </summary>
    private void OnDestroy()
    {
        if (m_FakeObj != null)
        {
            m_FakeObj.HideFakeObj(true);
        }
    }

    public void OnBossInfoBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        InitBossInfoPanel();
    }
    /// <summary>
    /// Sends five boss stats to the tip in the same order as m_StrId, shown at the fixed position
    /// m_AttrTipPos.
    /// </summary>
    private void InitBossInfoPanel()
    {
        FB_WorldBoss _Data = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (_Data == null)
        {
            return;
        }
        m_AttrNum.Clear();
        m_AttrNum.Add(_Data.MaxHP);
        m_AttrNum.Add(_Data.PAttack);
        m_AttrNum.Add(_Data.PMDefense);
        m_AttrNum.Add(_Data.Hit);
        m_AttrNum.Add(_Data.Dodge);
        LogModule.DebugLog(UIRoot.list[0].transform.InverseTransformPoint(BossBtn.transform.position));
        Singleton<TipsManager>.Instance.ShowBossAttrTips(m_AttrTipPos, m_StrId, m_AttrNum, StrDictionary.GetClientDictionaryString(2050000));
    }

    public void OnKillInfoPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        InitKillInfoPanel();


    }
    /// <summary>
    /// Opens the panel with its animation before checking data, then fills up to five labels
    /// walking the kill list from its end backward.
    /// </summary>
    private void InitKillInfoPanel()
    {
        UIAnimationUtil.AddPopUIAnimation((int)AnimationUIType.Show_Up, KillInfoPanel);
        List<SMDBossKillInfo> vData = BossData.GetBossKillInfo(CurSelectId);
        if (vData == null)
        {
            return;
        }
        else if (vData.Count <= 0)
        {
            Notice.gameObject.SetActive(true);
            UIManager.SetLabel(Notice, StrDictionary.GetClientDictionaryString(11172));
        }
        else
        {
            Notice.gameObject.SetActive(false);
        }

        // Example: with 7 records the labels show records 6 down to 2; with 2 records labels 0 and
        // 1 show records 1 and 0 and the rest are hidden.
        int nIndex = vData.Count - 1;
        for (int i = 0; i < KillList.Length; i++)
        {
            if (nIndex < 0)
            {
                KillList[i].gameObject.SetActive(false);
            }
            else
            {
                KillList[i].gameObject.SetActive(true);
                UIManager.SetLabel(KillList[i], ChatTool.SetTextColor("[EADC96FF]", StrDictionary.GetClientDictionaryString(11157, vData[nIndex].KillerName)));

                Transform vSubTrans = KillList[i].transform.Find("Time");
                if (vSubTrans != null)
                {
                    UIManager.SetLabel(vSubTrans.GetComponent<UILabel>(), UITool.GetWorldBossKillTime(vData[nIndex].KillTime));
                }
                nIndex--;
            }
        }
    }

    public void OnCloseKillInfoBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        // The panel is deactivated in the close callback, after the close animation.
        UIAnimationUtil.CommonCloseUI(KillInfoPanel, CloseKillInfoPanel);
    }

    private void CloseKillInfoPanel()
    {
        KillInfoPanel.SetActive(false);
    }

    /// <summary>
    /// Shows the count and minimum as "count/min" for the boss's tire group; the count gets the
    /// highlight color once it reaches the minimum.
    /// </summary>
    private void InitTirelabel()
    {
        FB_WorldBoss vData = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (vData != null)
        {
            int nTireMin = 0;
            int nCount = BossData.GetWorldBossTireCount(vData.Tired, out nTireMin);

            string vName = nCount.ToString();

            if (nCount >= nTireMin)
            {
                vName = ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], vName);
            }

            UIManager.SetLabel(TireLabel, ChatTool.SetTextColor(ColorManager.UITextColor[1], vName + "/" + nTireMin));
        }
    }

    /// <summary>
    /// Asks to toggle follow state for the selected boss; the sprite is not changed here but in
    /// UpdateWorldBossAttention when the update event fires.
    /// </summary>
    public void OnAttentionBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        bool vAdd = !BossData.IsAttentioned(CurSelectId);

        CG_AttentionWorldBoss_Ask vPb = new CG_AttentionWorldBoss_Ask();

        vPb.BossId = CurSelectId;

        vPb.Add = vAdd;

        NetworkSystem.Instance.SendMessage(vPb);
    }

    /// <summary>
    /// Handles the follow-update event: opens a message box when a boss was added and a short tip
    /// when removed, then refreshes the sprite for the current selection, not for nBossId.
    /// </summary>
    void UpdateWorldBossAttention(int nBossId, bool bAdd)
    {
        if (bAdd)
        {
            MessageBoxLogic.OpenOKBox(StrDictionary.GetClientDictionaryString(11158), null);
        }
        else
        {
            MessageTipManager.ShowTips(11169);
        }

        AttentionSprite.SetActive(BossData.IsAttentioned(CurSelectId));
    }
}
