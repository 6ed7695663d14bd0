/*
 * Shows a boss activity stage panel. It reads counts, buff percent, damage, a ranking list and
 * boss HP from the shared player data pool, and writes them to labels, a progress bar and two
 * fatigue labels. Init binds the widgets by index once, spawns a hidden effect and draws the
 * panel. Events registered in OnEnable redraw the panel (UpdatePanel), zero the data and redraw it
 * (CleanPanel), or only mark the activity open. The isActivityOpen flag decides whether TickBossPL
 * shows real fatigue counts or zeros.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using ILRuntime.CLR.TypeSystem.Generic;

public class DorveraFaMoKuStageUILogic : ComponentBase
{
	/// <summary>
	/// Reads the pool on every access, so it always returns the pool's current world boss data.
	/// </summary>
	private WorldBossData BossData
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.WorldBossData;
		}
	}

	private DorveraFaMoKuData DorveraFaMoKuData
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData;
		}
	}

    GameObject m_BossValue;
    UILabel m_Desc;
    UILabel m_NormalBossNum;
    UILabel m_SmallBossNum;
    UILabel m_Damage;
    UILabel m_Rank;
    UILabel m_BossHp;
    UIButton m_BossPos;
    UITexture m_BossIcon;
    List<SMDRankUnit> m_list;

    AttributeList m_attrlist;

    /// <summary>
    /// Init runs before OnEnable so every label exists before a registered event can call
    /// UpdatePanel.
    /// </summary>
    public override void Awake()
    {
        Init();
        OnEnable();
    }

    public void ShowEffectRoot(bool bShow)
    {
        if (EffectRoot != null)
            EffectRoot.gameObject.SetActive(bShow);
    }

    /// <summary>
    /// After registering the handlers, fires Event_ShowDorveraFaSceneUI so other listeners learn
    /// that this panel is shown.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateDorveraFaStage, UpdatePanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CleanDorveraFaStage, CleanPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetGongChengOpen, SetActivityOpen);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowDorveraFaSceneUI);
    }
    /// <summary>
    /// Must remove the same three delegates that OnEnable added, or the events would keep calling
    /// into this panel.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateDorveraFaStage, UpdatePanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CleanDorveraFaStage, CleanPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetGongChengOpen,SetActivityOpen);
    }
    public override void OnDestroy()
    {
        OnDisable();
    }

    public void Init()
    {
        // m_attrlist is assigned only below, so it doubles as a run-once guard for Init.
        if (m_attrlist != null)
        {
            return;
        }
        m_attrlist = GetAttrList();
        // Indices follow the order of entries in the attribute list: game objects 0 to 2, labels 0
        // to 7, button 0.
        m_BossValue = m_attrlist.m_lstGameObj[0];
        EffectRoot = m_attrlist.m_lstGameObj[1].transform;
        EffectPrefab = m_attrlist.m_lstGameObj[2];
        m_BossHp = m_attrlist.m_lstLabel[0];
        m_Desc = m_attrlist.m_lstLabel[1];
        m_NormalBossNum = m_attrlist.m_lstLabel[2];
        m_SmallBossNum = m_attrlist.m_lstLabel[3];
        m_Damage = m_attrlist.m_lstLabel[4];
        m_Rank = m_attrlist.m_lstLabel[5];
        m_BossPos = m_attrlist.m_lstUIButton[0];
        m_NormalBossPL = m_attrlist.m_lstLabel[6];
        m_SmallBossPL = m_attrlist.m_lstLabel[7];

        UIEventListener.Get(m_BossPos.gameObject).onClick = OnBtnClick;
        // The spawned effect is reset to the root's local origin and the root is hidden until
        // SetEffect shows it.
        GameObject go = GameObject.Instantiate(EffectPrefab, EffectRoot);
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        EffectRoot.gameObject.SetActive(false);

        // Starts closed; UpdatePanel opens it when BossHP is nonzero, or the SetGongChengOpen
        // event does.
        isActivityOpen = false;
        UpdatePanel();
    }

    private void UpdatePanel()
    {
        // Only sets the flag to true; CleanPanel and Init are the only places that set it back to
        // false.
        if (GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.BossHP != 0)
        {
            isActivityOpen = true;
        }
        m_NormalBossNum.text = GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.NormalBossNum.ToString();
        m_SmallBossNum.text = GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.SmallBossNum.ToString();
        m_Desc.text = GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.Buff + "%";
        m_Damage.text = ShowDamage(GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.Damage);
        m_list = GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.m_list;
        // BossHP is drawn as a percent out of 100, e.g. 37 gives "37/100" and a bar value of 0.37.
        m_BossHp.text = GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.BossHP + "/100";
        m_BossValue.GetComponent<UIProgressBar>().value = GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.BossHP / 100f;
        // TickBossPL needs the isActivityOpen value set above, and CheckMyself needs the m_list
        // just assigned, so both run last.
        TickBossPL();
        CheckMyself();
    }

    /// <summary>
    /// Zeroes the pool data and redraws. With BossHP 0, isActivityOpen stays false, so fatigue
    /// shows 0/max.
    /// </summary>
    void CleanPanel()
    {
        GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.NormalBossNum = 0;
        GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.SmallBossNum = 0;
        GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.Buff = 0;
        GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.Damage = 0;
        m_list = GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.m_list;
        GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.BossHP = 0;
        m_Rank.text = StrDictionary.GetClientDictionaryString(1669015);
        isActivityOpen = false;
        UpdatePanel();
    }

    void OnBtnClick(GameObject go)
    {
        // Asks the boss data to go to the world boss, then shows the highlight effect on the
        // button.
        BossData.RequestGotoWorldBoss(1000);
        SetEffect();
    }

    void CheckMyself()
    {
        // With no damage and no boss HP, shows the placeholder rank string instead of searching
        // the list.
        if (GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.Damage == 0 && GameManager.gameManager.PlayerDataPool.DorveraFaMoKuData.BossHP == 0)
        {
            m_Rank.text = StrDictionary.GetClientDictionaryString(1669015);
            return;
        }
        long Myguid = ObjManager.Instance.MainPlayer.GUID;
        int MyRank = -1;
        // An empty or null list returns here and leaves the rank label as it was.
        if (m_list == null || m_list.Count == 0)
        {
            return;
        }
        // The first match's list position plus one is shown as the rank, e.g. index 2 shows "3".
        for (int i = 0; i < m_list.Count; i++)
        {
            if (m_list[i].Guid == Myguid)
            {
                MyRank = i;
                break;
            }
        }
        if (MyRank != -1)
        {
            m_Rank.text = (MyRank + 1).ToString();
        }
        else
        {
            m_Rank.text = StrDictionary.GetClientDictionaryString(1669015);
        }
    }

    /// <summary>
    /// Formats damage with unit suffixes, truncating to two decimals: a negative value gives "0",
    /// under 10,000 prints plain, under 100,000,000 is shown in units of 10,000, under
    /// 1,000,000,000,000 in units of 100,000,000, and above that in units of 1,000,000,000,000.
    /// </summary>
    string ShowDamage(long Damage)
    {
        int HundredMill = 100000000;
        int TenThousand = 10000;
        long Kilo = 1000000000000;
        if (Damage < 0)
        {
            return 0.ToString();
        }
        if (Damage < TenThousand)
        {
            return Damage.ToString();
        }
        if (Damage < HundredMill)
        {
            // For example, 123456 gives 12 and 3456/100 = 34, so "12.34" plus the suffix.
            return Damage / TenThousand + "." + (Damage % TenThousand / (TenThousand / 100)).ToString("D2") + StrDictionary.GetClientDictionaryString(1669005);
        }
        //大于一亿             
        if (Damage < Kilo)
        {
            // For example, 250000000 gives 2 and 50000000/1000000 = 50, so "2.50" plus the suffix.
            return Damage / HundredMill + "." + (Damage % HundredMill / (HundredMill / 100)).ToString("D2") + StrDictionary.GetClientDictionaryString(1669006);
        }
        //大于万亿
        return Damage / Kilo + "." + (Damage % Kilo / (Kilo / 100)).ToString("D2") + StrDictionary.GetClientDictionaryString(1669007);
    }

    /// <summary>
    /// Local scale and offset that SetEffect applies to EffectRoot once it is moved under the boss
    /// button.
    /// </summary>
    Vector3 Scale = new Vector3(0.92f, 1.2f, 1f);
    Vector3 Position = new Vector3(1f, 34f, 0f);
    public void SetEffect()
    {
        if (EffectRoot == null)
            return;

        //特效
        EffectRoot.gameObject.SetActive(true);
        // Reparents the effect root under the button so the effect moves with it; the offset and
        // scale apply in the button's space.
        EffectRoot.parent = m_BossPos.transform;
        EffectRoot.localPosition = Position;
        EffectRoot.localScale = Scale;
    }

    Transform EffectRoot;
    GameObject EffectPrefab;
    UILabel m_NormalBossPL;
    UILabel m_SmallBossPL;
    /// <summary>
    /// Filled through the out parameter of each GetWorldBossTireCount call and reused for both boss
    /// types.
    /// </summary>
    int MaxBossPL;
    bool isActivityOpen;
    /// <summary>
    /// When open, shows current/max for each boss type, red when current equals max and yellow
    /// otherwise. When closed, it still queries the max but shows 0/max in yellow.
    /// </summary>
    void TickBossPL()
    {
        if (isActivityOpen)
        {
            int NormalCurCount = BossData.GetWorldBossTireCount(BossType.BOSS_NORMAL, out MaxBossPL);
            m_NormalBossPL.text = StrDictionary.GetClientDictionaryString(1669175, NormalCurCount, MaxBossPL);
            if (NormalCurCount == MaxBossPL)
            {
                m_NormalBossPL.color = Color.red;
            }
            else
            {
                m_NormalBossPL.color = Color.yellow;
            }
            int SmallCurCount = BossData.GetWorldBossTireCount(BossType.BOSS_SMALL, out MaxBossPL);
            m_SmallBossPL.text = StrDictionary.GetClientDictionaryString(1669175, SmallCurCount, MaxBossPL);
            if (SmallCurCount == MaxBossPL)
            {
                m_SmallBossPL.color = Color.red;
            }
            else
            {
                m_SmallBossPL.color = Color.yellow;
            }
        }
        else
        {
            BossData.GetWorldBossTireCount(BossType.BOSS_NORMAL, out MaxBossPL);
            m_NormalBossPL.text = StrDictionary.GetClientDictionaryString(1669175, 0, MaxBossPL);
            m_NormalBossPL.color = Color.yellow;
            BossData.GetWorldBossTireCount(BossType.BOSS_SMALL, out MaxBossPL);
            m_SmallBossPL.text = StrDictionary.GetClientDictionaryString(1669175, 0, MaxBossPL);
            m_SmallBossPL.color = Color.yellow;
        }
    }

    /// <summary>
    /// Only sets the flag; labels change on the next UpdatePanel.
    /// </summary>
    private void SetActivityOpen()
    {
        isActivityOpen = true;
    }
}
