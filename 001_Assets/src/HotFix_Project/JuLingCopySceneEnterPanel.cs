/*
 * Drives a two-page tower entry panel. Page 1 uses attempt limit 1101 with the JuHun tower, and
 * page 2 uses limit 1131 with the JuZui tower. Each page shows its daily attempt count, a
 * nine-floor scroll list positioned near the player's next floor, its own background, an effect, a
 * title and label colours. Awake sets variables, binds the inspector objects, then runs OnEnable,
 * which picks the starting page from CSJuLingEnterData.CurSelJuLingEnterId. m_curSelectTypeId
 * holds the page number (1 or 2) and is shared by the rank button, the toggles and the
 * buy-attempts refresh.
 */
using Shark;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class JuLingCopySceneEnterPanel: ComponentBase
{
    private GameObject itemRoot;
    private GameObject m_JuLingItem;
    private GameObject m_EffectRootAtt;
    private GameObject m_EffectRootDef;
    private GameObject m_TexBgAtt;
    private GameObject m_TexBgDef;
    private UIToggle[] m_TogPages;
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private UISprite m_SprTitle;
    private UILabel m_LabTitle;
    private UILabel m_LabNumDes;
    private UILabel m_LabAtt;
    private UILabel m_LabDef;
    private UICommonTitle m_CommonTitle;
    /// <summary>
    /// Page number, 1 or 2; it is -1 until a toggle is found active. SetToggle briefly stores a
    /// limit id here before OnTogPage turns it into a page number.
    /// </summary>
    private int m_curSelectTypeId;
    /// <summary>
    /// Group name shared by every effect this panel creates, so ResetVar can remove them all
    /// together.
    /// </summary>
    private string EFFECT_UP_WS;
    string AttBgEffect;
    string DefBgEffect;
    private GameObject m_attJewel;
    private GameObject m_defJewel;

    public override void Awake()
    {
        InitVar();
        InitInspector();
        OnEnable();
    }

    /// <summary>
    /// The "ClipSelf" shader keyword is global, so it stays enabled for every shader until
    /// OnDisable turns it off.
    /// </summary>
    public override void OnEnable()
    {
        Shader.EnableKeyword("ClipSelf");
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, (System.Action)this.InitTowerInfo);
        SetToggle();
    }

    public override void OnDisable()
    {
        Shader.DisableKeyword("ClipSelf");
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, (System.Action)this.InitTowerInfo);
    }

    public override void OnDestroy()
    {
        this.ResetInspector();
        this.ResetVar();
    }

    private void OnBtnRank()
    {
		GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefineManager.EType.ScenarioGoBattleBtn);
        int rankBaseId = -1;
        // Only pages 1 and 2 map to a ranking; any other value leaves -1 and the click does
        // nothing.
        if (m_curSelectTypeId == 1)
        {
            rankBaseId = (int)EActivityRankBaseId.JuHun;
        }
        else if (m_curSelectTypeId == 2)
        {
            rankBaseId = (int)EActivityRankBaseId.JuZui;
        }
        if (rankBaseId == -1)
        {
            return;
        }
        // The rank UI gets its ranking id through this cached field on RankManager, so it must be
        // set before UI 134 is shown.
        GameManager.gameManager.RankManager.CacheRankeBaseId = rankBaseId;
        UIManager.ShowUI(134);
    }

    /// <summary>
    /// A null go (from SetToggle) forces a refresh. A click on the page that is already shown
    /// returns early, which relies on the toggle objects being named "0" and "1". Otherwise, each
    /// active toggle's index plus one becomes the page number and that page is refreshed.
    /// </summary>
    private void OnTogPage(GameObject go)
    {
        if (m_TogPages == null)
        {
            return;
        }
        if (go != null && go.transform.name == (m_curSelectTypeId - 1).ToString())
        {
            return;
        }
        for (int i = 0; i < m_TogPages.Length; i++)
        {
            if (m_TogPages[i] != null && m_TogPages[i].value)
            {
                m_curSelectTypeId = i + 1;
                RefreshInfo(m_curSelectTypeId);
            }
        }
    }

    private void OnTogPageSound(GameObject go)
    {
        this.OnTogPage(go);
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefineManager.EType.ScenarioGoBattleBtn);
    }

    private void CloseBtnOnClick()
    {
        UIManager.CloseUI(367);
    }

    /// <summary>
    /// The indexes must match the serialized attribute list: object 0 is the floor item template,
    /// 1–2 the toggles, 3 the scroll view, 4 the grid, 5 and 7 the effect roots, 6 the common
    /// title, 8–9 the backgrounds and 10–11 the jewels. Labels and sprites follow their own lists.
    /// </summary>
    private void InitInspector()
    {
        AttributeList tUIObject = this.GetAttrList();
        List<GameObject> pGoList = tUIObject.m_lstGameObj;
        this.m_JuLingItem = pGoList[0];
        this.m_TogPages = new UIToggle[2];
        for (int i = 0; i < 2; i++)
        {
            this.m_TogPages[i] = pGoList[1 + i].GetComponent<UIToggle>();
            UIEventListener.Get(m_TogPages[i].gameObject).onClick=this.OnTogPageSound;
        }
        this.m_ScrollView = pGoList[3].GetComponent<UIScrollView>();
        this.m_Grid = pGoList[4].GetComponent<UIGrid>();
        this.m_EffectRootAtt = pGoList[5];
        this.m_EffectRootDef = pGoList[7];
        this.m_CommonTitle = this.CheckAndAddComp<UICommonTitle>(pGoList[6], true);
        this.m_LabTitle = tUIObject.m_lstLabel[0];
        this.m_LabNumDes = tUIObject.m_lstLabel[1];
        this.m_LabAtt = tUIObject.m_lstLabel[2];
        this.m_LabDef = tUIObject.m_lstLabel[3];
        this.m_SprTitle = tUIObject.m_lstSprite[0];
        this.m_TexBgAtt = pGoList[8];
        this.m_TexBgDef = pGoList[9];
        this.m_attJewel = pGoList[10];
        this.m_defJewel = pGoList[11];

        tUIObject.m_lstUIButton[0].onClick.Add(new EventDelegate(this.OnBtnRank));
        // itemRoot is passed with the grid to NGUITools.HideChildren and NGUITools.GetChild
        // whenever the floor list is rebuilt.
        if (this.itemRoot==null)
        {
            this.itemRoot = UIManager.CreateEmptyNode(this.gameObject);
        }
        // The title bar closes UI 367, which is this panel's own id, and shows three currency
        // types.
        this.m_CommonTitle.Init(367, true, false, MONEYTYPE.MONEYTYPE_BIND_DIAMOND
                , MONEYTYPE.MONEYTYPE_GOLD, MONEYTYPE.MONEYTYPE_SILVER);
        this.m_CommonTitle.closeCallBack = this.CloseBtnOnClick;
    }

    private void InitVar()
    {
        m_curSelectTypeId = -1;
        EFFECT_UP_WS = "EFFECT_UP_WS";
        AttBgEffect= "WS_UI_JuLingFuBen_01_fenwei_hong";
        DefBgEffect= "WS_UI_JuLingFuBen_01_fenwei_lan";
    }

    private void ResetInspector()
    {
        this.itemRoot = null;
        this.m_JuLingItem = null;
        this.m_ScrollView = null;
        this.m_Grid = null;
        this.m_EffectRootAtt = null;
        this.m_EffectRootDef = null;
        this.m_TogPages = null;
        this.m_CommonTitle = null;
        this.m_LabTitle = null;
        this.m_LabNumDes = null;
        this.m_LabAtt = null;
        this.m_LabDef = null;
        this.m_SprTitle = null;
        this.m_TexBgAtt = null;
        this.m_TexBgDef = null;
    }

    private void ResetVar()
    {
        EffectManager.Instance.RemoveByGroupName(EFFECT_UP_WS);
        EFFECT_UP_WS = null;
        AttBgEffect = string.Empty;
        DefBgEffect = string.Empty;
    }

    /// <summary>
    /// Page 1 reads limit 1101 and page 2 reads limit 1131; any other value changes nothing on
    /// screen.
    /// </summary>
    private void RefreshInfo(int tpId)
    {
        switch (tpId)
        {
            case 1:
                this.RefreshJulingEnter(tpId, 1101);
                m_CommonTitle.SetTitle(StrDictionary.GetClientDictionaryString(185003));
                m_SprTitle.spriteName = "att_title";
                this.RefreshBGAndEffect(true);
                this.RefreshPageColor(true);
                m_attJewel.SetActive(true);
                m_defJewel.SetActive(false);
                break;
            case 2:
                this.RefreshJulingEnter(tpId, 1131);
                m_CommonTitle.SetTitle(StrDictionary.GetClientDictionaryString(185004));
                m_SprTitle.spriteName = "def_title";
                this.RefreshBGAndEffect(false);
                this.RefreshPageColor(false);
                m_attJewel.SetActive(false);
                m_defJewel.SetActive(true);
                break;
        }
    }

    private void RefreshBGAndEffect(bool isAtt)
    {
        // Backgrounds are switched only when their state differs, so the page that is already
        // active is left as it is.
        if (m_TexBgAtt!=null && m_TexBgAtt.activeSelf != isAtt)
        {
            m_TexBgAtt.SetActive(isAtt);
        }
        if (m_TexBgDef != null && m_TexBgDef.activeSelf == isAtt)
        {
            m_TexBgDef.SetActive(!isAtt);
        }
        if (isAtt)
        {
            // An effect is created only if its root has no child with that name yet. This stops
            // page switches from stacking duplicate effects.
            if (m_EffectRootAtt != null && m_EffectRootAtt.transform.Find(AttBgEffect) == null)
            {
                // -1 replaces the 2000 default time in DoUpEffect and is passed to CreateEffect
                // with the effect path and group.
                DoUpEffect(m_EffectRootAtt, AttBgEffect, EFFECT_UP_WS, -1);
            }
        }
        else
        {
            if (m_EffectRootDef != null && m_EffectRootDef.transform.Find(DefBgEffect) == null)
            {
                DoUpEffect(m_EffectRootDef, DefBgEffect, EFFECT_UP_WS, -1);
            }
        }
    }

    private void DoUpEffect(GameObject go, string name, string strGroupName, int time = 2000)
    {
        StringBuilder path = new StringBuilder();
        path.Remove(0, path.Length);
        // Effect names are resolved under the "WSUIeffect/" folder, for example "WSUIeffect/" +
        // AttBgEffect.
        path.Append("WSUIeffect/").Append(name);
        EffectManager.Instance.CreateEffect(path.ToString(), go, 0, strGroupName, time);
    }

    private void RefreshPageColor(bool isAtt)
    {
        if (isAtt)
        {
            m_LabAtt.color = Utils.GetColorByString("FFEEE3");
            m_LabDef.color = Utils.GetColorByString("829bc4");
        }
        else
        {
            m_LabAtt.color = Utils.GetColorByString("AE8888");
            m_LabDef.color = Utils.GetColorByString("C0D6F4");
        }
    }

    private void RefreshJulingEnter(int tpId, int MDId)
    {
        RefreshLabNumDes(MDId);
        RefreshScrollViewAndTitle(tpId);
    }

    /// <summary>
    /// Shows the attempts used today out of AttendTimes. For example, counts 12303 with day 123
    /// still current and AttendTimes 3 gives Counts 3 and 0 remaining, so the count gets the second
    /// colour tag.
    /// </summary>
    private void RefreshLabNumDes(int MDId)
    {
        FB_CopySceneLimit copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(MDId);
        if (copySceneLimit == null)
        {
            return;
        }
        int counts = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)copySceneLimit.MDId);
        int Counts = 0;
        int refreshedTime = TimeCheckHelp.CheckRefreshTime(counts / 100, Shark.ERefreshType.Day);
        // A stale day stamp leaves Counts at 0, because the daily attempts have been reset.
        if (counts / 100 == refreshedTime)
        {
            Counts = counts % 100;
        }
        int RemainCounts = copySceneLimit.AttendTimes - Counts;
        // Remaining is clamped at 0 so that a count above the limit still selects the exhausted
        // colour.
        if (RemainCounts < 0)
        {
            RemainCounts = 0;
        }
        string colorStr = "[5fffb9]";
        if (RemainCounts <= 0)
        {
            colorStr = "[FF5D6B]";
        }
        m_LabNumDes.text = StrDictionary.GetClientDictionaryString(185005, colorStr + Counts, copySceneLimit.AttendTimes);
    }

    /// <summary>
    /// Rebuilds the nine floors of the thousand-block that holds the next floor. For example, next
    /// id 2005 becomes block 2000, so items 2001–2009 are created and each is given the next-floor
    /// id 2005.
    /// </summary>
    private void RefreshScrollViewAndTitle(int tpId)
    {
        NGUITools.HideChildren(m_Grid, itemRoot,0);
        int CSbaseId = GetNextJuLingCSbaseId((Shark.EJuLingCsType)tpId);
        Shark.FB_JuLingCSbase JLbase = FB_JuLingCSbaseProvider.Instance.GetDataById(CSbaseId);
        if (JLbase == null)
        {
            return;
        }
        // Removes the floor part, so ids 2001–2009 can be built from the block base.
        CSbaseId -= CSbaseId % 1000;
        int startCSId = -1;
        for (int i = 1; i <= 9; i++)
        {
            startCSId = CSbaseId + i;
            GameObject item = NGUITools.GetChild(m_Grid.gameObject, itemRoot, this.m_JuLingItem);
            JuLingCSitem juLingitem = this.CheckAndAddComp<JuLingCSitem>(item, true);
            juLingitem.InitItem(startCSId, JLbase.ID);
        }
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();

        int curTowerId = GetCurTowerId(JLbase.ID);
        float offsetY = 0;
        if (curTowerId != -1)
        {
            // Scrolls so the current floor sits about two cells in from the start. For example,
            // floor 5 gives an offset of 3 cells, floor 1 gives 0, and floor 9 gives 7, which is
            // capped at 5.5.
            curTowerId = curTowerId <= 1 ? 0 : curTowerId - 2;
            offsetY = curTowerId > 5.5f ? 5.5f : curTowerId;

            UIManager.SetScrollViewOffset(m_ScrollView, 0, false, -offsetY * m_Grid.cellWidth);
        }
        m_LabTitle.text = JLbase.TowerName;
    }

    /// <summary>
    /// After attempts are bought, only the count label is refreshed; the floor list is left as it
    /// is.
    /// </summary>
    private void InitTowerInfo()
    {
        switch (m_curSelectTypeId)
        {
            case 1:
                RefreshLabNumDes(1101);
                break;
            case 2:
                RefreshLabNumDes(1131);
                break;
        }
    }

    private void SetToggle()
    {
        m_curSelectTypeId = CSJuLingEnterData.CurSelJuLingEnterId;
        // The shared entry id is a limit id (1101 or 1131) and picks which toggle starts active.
        // Any other value leaves the toggles as they were.
        if (m_curSelectTypeId == 1101)
        {
            m_TogPages[0].value = true;
            m_TogPages[1].value = false;
        }
        else if (m_curSelectTypeId == 1131)
        {
            m_TogPages[1].value = true;
            m_TogPages[0].value = false;
        }
        this.OnTogPage(null);
    }

    /// <summary>
    /// Floor within its thousand-block (2005 → 5), or -1 for ids that are not positive.
    /// </summary>
    private int GetCurTowerId(int id)
    {
        if (id > 0)
        {
            return id % 1000;
        }
        return -1;
    }

    /// <summary>
    /// Each tower has its own progress mission data and its own minimum floor. Any other type gives
    /// -1, which then fails the later lookup.
    /// </summary>
    private int GetNextJuLingCSbaseId(EJuLingCsType vType)
    {
        int res = -1;
        if (vType == EJuLingCsType.JuHun)
        {
            res = GetNextCSId(vType, Shark.EMissionDataId.JULING_CS_MDID, (int)EJuLingCsMinFloor.JULING_CS_MINFLOOR);
        }
        else if (vType == EJuLingCsType.JuzZui)
        {
            res = GetNextCSId(vType, Shark.EMissionDataId.JULING_CS11_MDID, (int)EJuLingCsMinFloor.JULING_CS11_MINFLOOR);
        }
        return res;
    }

    /// <summary>
    /// The stored value is the last floor cleared, so the next floor is that value plus 1. A stored
    /// 0 means no progress, so the minimum floor is used. The result is capped at the configured
    /// top floor (Param). A floor past 9 rolls over to the first floor of the next block: 1010
    /// becomes 2001. A missing config gives -1.
    /// </summary>
    private int GetNextCSId(EJuLingCsType vType, EMissionDataId vId, int vMinFloor)
    {
        int res = -1;
        res = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(vId) + 1;
        if (res == 1)
        {//初始化
            res = vMinFloor;
        }
        Shark.FB_ClientConfig clientCof = GetFB_ClientConfigByType((int)vType);
        if (clientCof == null)
        {
            return -1;
        }
        if (res >= clientCof.Param)
        {
            res = clientCof.Param;
        }
        if (res % 1000 > 9)
        {
            res = (res / 1000 + 1) * 1000 + 1;
        }
        return res;
    }

    private Shark.FB_ClientConfig GetFB_ClientConfigByType(int jType)
    {
        if (jType == -1) return null;
        Shark.FB_ClientConfig clientCof = null;
        if (jType == 1)
        { 
             clientCof = FB_ClientConfigProvider.Instance.GetDataById((int)Shark.EGlobalDefine.JUHUN_TOWER);
        }
        else if (jType == 2)
        { 
             clientCof = FB_ClientConfigProvider.Instance.GetDataById((int)Shark.EGlobalDefine.JUZUI_TOWER);
        }
        if (clientCof != null)
        {
            return clientCof;
        }

        return null;
    }
}
