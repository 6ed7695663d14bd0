/*
 * Shows a list of configured monsters for one activity stage, each marked with one of two strings
 * according to a per-player boolean list indexed by config Id - 1. Clicking an entry moves a
 * highlight effect onto it and starts pathfinding to the config's coordinates, and AutoCombat, the
 * callback after arrival, selects a target and enters auto combat. The stage-update event sets the
 * flag for one Id and refreshes that entry's text. A how-to-play panel is toggled by swapping its
 * tween endpoints and replaying them, and it hides itself when the tween that ends at one fixed
 * position finishes.
 */
using Games.LogicObj;
using Shark;
using UnityEngine;

using System.Collections.Generic;
using Games.Global;
public class ShenWangYouLeChangStagePanel : ComponentBase
{
    private GameObject m_HowToPlayBtn;
    private GameObject m_HowToPlayPanel;
    public UIGrid m_Grid;
    public UIScrollView m_ScrollView;
    private GameObject m_Tag;
    public GameObject m_Effect;
    private GameObject itemRoot01 = null;

    /// <summary>
    /// Registers the stage-update handler and resets the how-to-play text each time the component
    /// is enabled.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateShenWangYouLeChangStage, UpdateTagStage);
        m_HowToPlayPanel.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(97303);
    }

    /// <summary>
    /// itemRoot01 is created once and passed to the NGUITools helpers in InitPanel; OnEnable is
    /// called here so the event is registered.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        OnEnable();
    }

    /// <summary>
    /// Both the first and second attribute buttons toggle the how-to-play panel; the third button
    /// calls OnClickTag with the m_Tag template itself.
    /// </summary>
    void InitAttr()
    {
        m_HowToPlayBtn = transform.Find("Bg/HowToPlayBtn").gameObject;
        m_HowToPlayPanel = transform.Find("Bg/HowToPlayPanel").gameObject;
        m_Tag = transform.Find("Bg/BossUnit").gameObject;
        AttributeList attList = GetAttrList();
        m_Grid = attList.m_lstGameObj[0].GetComponent<UIGrid>();
        m_ScrollView = attList.m_lstGameObj[1].GetComponent<UIScrollView>();
        attList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickHowToPlay));
        m_HowToPlayPanel.GetComponent<TweenColor>().onFinished.Add(new EventDelegate(CloseHowToPlayPanel));
        attList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickHowToPlay));
        attList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickTag,m_Tag));
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateShenWangYouLeChangStage, UpdateTagStage);
    }

    /// <summary>
    /// Existing entries are hidden first, then one entry per non-null config is obtained through
    /// NGUITools.GetChild from the m_Tag template and named by config Id.
    /// </summary>
    public void InitPanel()
    {
        NGUITools.HideChildren(m_Grid, itemRoot01, 0);

        List<FB_ShenWangYouLeChang> lstCfg = FB_ShenWangYouLeChangProvider.Instance.ListData;
        for (int i = 0; i < lstCfg.Count; i++)
        {
            FB_ShenWangYouLeChang cfg = lstCfg[i];
            if (cfg == null)
            {
                continue;
            }

            GameObject child = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Tag);
            child.name = cfg.Id.ToString();
            child.transform.Find("Name").GetComponent<UILabel>().text = cfg.MonsterName;
            // The player's flag list is indexed by Id - 1; with a count of 2 and Id 3, one false
            // entry is appended so index 2 exists.
            if (GameManager.gameManager.PlayerDataPool.ShenWangYouLeChangList.Count < cfg.Id)
            {
                GameManager.gameManager.PlayerDataPool.ShenWangYouLeChangList.Add(false);
            }

            if (GameManager.gameManager.PlayerDataPool.ShenWangYouLeChangList[cfg.Id - 1] == true)
            {
                child.transform.Find("Stage").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2003116);
            }
            else
            {
                child.transform.Find("Stage").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2003117);
            }

            child.SetActive(true);

        }

        m_Grid.Reposition();
    }

    /// <summary>
    /// The entry name is parsed as a config Id; all Container objects in the grid are hidden so
    /// only the clicked entry shows its container and the new effect instance.
    /// </summary>
    public void OnClickTag(GameObject m_go)
    {
        int nTag = int.Parse(m_go.name);
        FB_ShenWangYouLeChang cfg = FB_ShenWangYouLeChangProvider.Instance.GetDataById(nTag);
        if (cfg == null)
        {
            return;
        }

        //将特效移动至相应区块
        for (int i = 0; i < this.m_Grid.transform.childCount; i++)
        {
            this.m_Grid.GetChild(i).Find("Container").gameObject.SetActive(false);
        }
        m_go.transform.Find("Container").gameObject.SetActive(true);
        GameObject item = GameObject.Instantiate(m_Effect, m_go.transform.Find("Container"));
        m_go.transform.Find("Container").GetChild(0).transform.localScale = new Vector3(0.82f, 0.5f, 1);
        m_go.transform.Find("Container").GetChild(0).transform.localPosition = new Vector3(0f, 12f, 0f);
        // The path is built with the two role-base id lists from the config, which reach
        // AutoCombat as param[0] and param[1].
        AutoSearchPoint sPoint = new AutoSearchPoint(GameManager.gameManager.PlayerDataPool.CurSceneClassId, cfg.PosX, cfg.PosZ, -1);
        sPoint.ChangeSenceType = 2;
        GameManager.gameManager.AutoSearch.BuildPath(sPoint, false, false, 2f, AutoCombat, cfg.GetRoleBaseIDList(0), cfg.GetRoleBaseIDList(1));
    }

    /// <summary>
    /// The role base id is offset by player level / 20, so level 45 adds 2; the first id is tried,
    /// then the second, and auto combat is entered even if no target was found.
    /// </summary>
    private void AutoCombat(object[] param)
    {
        int nRoleBaseId = (int)param[0];
        Obj_Character target = Singleton<ObjManager>.Instance.FindObjCharacterInSceneByRoleBaseId(nRoleBaseId + GameManager.gameManager.PlayerDataPool.AttrData.Level / 20, true);
        if (target != null)
        {
            Singleton<ObjManager>.Instance.MainPlayer.OnSelectTarget(target, true);
        }
        else
        {
            nRoleBaseId = (int)param[1];
            target = Singleton<ObjManager>.Instance.FindObjCharacterInSceneByRoleBaseId(nRoleBaseId + GameManager.gameManager.PlayerDataPool.AttrData.Level / 20, true);
            if (target != null)
            {
                Singleton<ObjManager>.Instance.MainPlayer.OnSelectTarget(target, true);
            }
        }
        Singleton<ObjManager>.GetInstance().MainPlayer.EnterAutoCombat();
    }

    /// <summary>
    /// Marks the stage flag for this Id and switches the entry's Stage text to the completed-state
    /// string used in InitPanel.
    /// </summary>
    private void UpdateTagStage(int nTagId)
    {
        GameManager.gameManager.PlayerDataPool.ShenWangYouLeChangList[nTagId - 1] = true;
        this.m_Grid.transform.Find(nTagId.ToString() + "/Stage").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2003116);
    }

    /// <summary>
    /// Swapping from and to before replaying makes each click run the color and position tweens in
    /// the opposite direction.
    /// </summary>
    public void OnClickHowToPlay()
    {
        //切换界面颜色
        Color temp = this.m_HowToPlayPanel.GetComponent<TweenColor>().from;
        this.m_HowToPlayPanel.GetComponent<TweenColor>().from = this.m_HowToPlayPanel.GetComponent<TweenColor>().to;
        this.m_HowToPlayPanel.GetComponent<TweenColor>().to = temp;
        //切换界面位置
        Vector3 tempPosi = this.m_HowToPlayPanel.GetComponent<TweenPosition>().from;
        this.m_HowToPlayPanel.GetComponent<TweenPosition>().from = this.m_HowToPlayPanel.GetComponent<TweenPosition>().to;
        this.m_HowToPlayPanel.GetComponent<TweenPosition>().to = tempPosi;

        this.m_HowToPlayPanel.GetComponent<TweenPosition>().ResetToBeginning();
        this.m_HowToPlayPanel.GetComponent<TweenColor>().ResetToBeginning();

        this.m_HowToPlayPanel.GetComponent<TweenColor>().enabled = true;
        this.m_HowToPlayPanel.GetComponent<TweenPosition>().enabled = true;

        this.m_HowToPlayPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Called when the color tween finishes; the panel is hidden only if the position tween had
    /// been heading to (378, -12, 0).
    /// </summary>
    public void CloseHowToPlayPanel()
    {
        if (this.m_HowToPlayPanel.GetComponent<TweenPosition>().to == new Vector3(378, -12, 0))
        {
            this.m_HowToPlayPanel.gameObject.SetActive(false);
        }
    }
}
