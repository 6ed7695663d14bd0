/*
 * Drives the blood-awaken skill button on the main UI. It loads sect-specific effects under two
 * roots, plus one shared not-yet-activated effect, then shows, hides and feeds them as progress
 * changes. SetAwakenEffectByMenPai builds effect and sprite names from the main player's MenPai
 * and creates the effects. ControlEffect uses the running scene and realm level to decide whether
 * the button is usable or shown grey with the forbid icon. UpdateBloodAwaken writes the fill rate
 * into the effects' plane material and toggles the ready and in-use effects. Effect transforms and
 * renderers are found by the stored names on first use and cached, so SetAwakenEffectByMenPai must
 * have set those names first.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;

public class BloodAwakenBtn : ComponentBase
{
    private GameObject effectRoot1;
    private GameObject effectRoot2;
    private GrayUISprite wakeSkillIcon;
    private GrayUISprite wakeSkillIconBorder;
    private GameObject m_unActiveEffectRoot;            // 血脉未激活特效根节点
    private GameObject m_forbidIconGo;                  // 屏蔽图标Go  
    /// <summary>
    /// In-use effect under effectRoot2, found by m_xuemaiUsingEffectName and shown while awakened
    /// with a rate below 1.
    /// </summary>
    private Transform effect;
    /// <summary>
    /// Renderer of the normal effect's WS_Plane_01 child; cached after the first find and given the
    /// progress rate.
    /// </summary>
    private MeshRenderer lineMat;
    private MeshRenderer m_unActiveLineMat;
    /// <summary>
    /// Can-use effect under effectRoot2, shown only when the rate equals 1.
    /// </summary>
    private Transform activeEffect;
    private Transform m_normalEffect;                   // 普通
    private Transform m_unActiveEffect;                 // 未激活
    private GameObject hpEffect;

    /// <summary>
    /// Names from GetBloodEffectName; each serves as the resource path suffix and as the name
    /// UpdateBloodAwaken searches for under the roots.
    /// </summary>
    private string m_xuemaiNormalEffectName = "";
    private string m_xuemaiCanUseEffectName = "";
    private string m_xuemaiUsingEffectName = "";
    private List<GameObject> m_KZAwakenEffectList = new List<GameObject>();
    private List<GameObject> m_HLAwakenEffectList = new List<GameObject>();
    /// <summary>
    /// Makes SetAwakenEffectByMenPai re-read the slots on its first call only.
    /// </summary>
    private bool m_IsInit = false;
    private string m_skillBgNamePrefix = "2_hud1_xueMaiBg_";
    private string m_skillBorderNamePrefix = "2_hud1_xueMaiBorder_";
    private string m_unActiveEffectName = "WS_UI_xuemai_public_01";
    /// <summary>
    /// One property block reused for every material write. It is read back from the renderer first
    /// so that other values it holds are kept.
    /// </summary>
    private MaterialPropertyBlock m_prop;
    /// <summary>
    /// Holds the latest visibility decision made in UpdateBloodAwaken.
    /// </summary>
    private bool m_IsShow;

    public override void Awake()
    {
        m_prop = new MaterialPropertyBlock();
        InitAttr();
        OnEnable();
    }

    void InitAttr()
    {
        // Slot order: 0 and 1 effect roots, 2 icon, 3 border, 4 not-activated root, 5 forbid icon.
        List<GameObject> itemList = GetAttrList().m_lstGameObj;
        effectRoot1 = itemList[0];
        effectRoot2 = itemList[1];
        wakeSkillIcon = itemList[2].GetComponent<GrayUISprite>();
        wakeSkillIconBorder = itemList[3].GetComponent<GrayUISprite>();
        m_unActiveEffectRoot = itemList[4];
        m_forbidIconGo = itemList[5];
    }


    /// <summary>
    /// 面板激活或者隐藏的特效
    /// </summary>
    public void SetAwakenEffectByMenPai(bool TipEffect = false)
    {
        if (!m_IsInit)
        {
            InitAttr();
            m_IsInit = true;
        }
        // Tip variants get the _tip suffix and only ids 1 and 2 are created. The normal set also
        // creates id 3, the in-use effect, under effectRoot2. With tips, m_xuemaiUsingEffectName
        // keeps whatever value it had before.
        if (TipEffect)
        {
            m_xuemaiNormalEffectName = GetBloodEffectName(true, 1);
            EffectManager.Instance.CreateEffect("WSUIeffect/" + m_xuemaiNormalEffectName, effectRoot1, 0, m_xuemaiNormalEffectName);
            m_xuemaiCanUseEffectName = GetBloodEffectName(true, 2);
            EffectManager.Instance.CreateEffect("WSUIeffect/" + m_xuemaiCanUseEffectName, effectRoot2, 0, m_xuemaiCanUseEffectName);
        }
        else
        {
            m_xuemaiNormalEffectName = GetBloodEffectName(false, 1);
            EffectManager.Instance.CreateEffect("WSUIeffect/" + m_xuemaiNormalEffectName, effectRoot1, 0, m_xuemaiNormalEffectName);
            m_xuemaiCanUseEffectName = GetBloodEffectName(false, 2);
            EffectManager.Instance.CreateEffect("WSUIeffect/" + m_xuemaiCanUseEffectName, effectRoot2, 0, m_xuemaiCanUseEffectName);
            m_xuemaiUsingEffectName = GetBloodEffectName(false, 3);
            EffectManager.Instance.CreateEffect("WSUIeffect/" + m_xuemaiUsingEffectName, effectRoot2, 0, m_xuemaiUsingEffectName);
        }
        // The not-activated effect uses the same name for every sect.
        EffectManager.Instance.CreateEffect("WSUIeffect/" + m_unActiveEffectName, m_unActiveEffectRoot, 0, m_unActiveEffectName);
        // The icon becomes the bg prefix plus the sect code, so MenPai 20 gives
        // 2_hud1_xueMaiBg_HL; the border is hidden.
        wakeSkillIcon.spriteName = GetBloodNameByPrefix(m_skillBgNamePrefix);
        wakeSkillIconBorder.gameObject.SetActive(false);
    }

    string GetBloodNameByPrefix(string namePrefix)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(namePrefix);
        string mengpai = string.Empty;
        // MenPai 10, 20, 30 and 40 map to KZ, HL, CK and JK; any other value appends nothing,
        // leaving the bare prefix.
        switch (Singleton<ObjManager>.GetInstance().MainPlayer.MenPai)
        {
            case 10:
                mengpai = "KZ";
                break;
            case 20:
                mengpai = "HL";
                break;
            case 30:
                mengpai = "CK";
                break;
            case 40:
                mengpai = "JK";
                break;
            default:
                break;
        }
        sb.Append(mengpai);
        return sb.ToString();
    }

    public string GetBloodEffectName(bool TipEffect, int nId)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("WS_UI_xuemai_");
        string mengpai = string.Empty;
        switch (Singleton<ObjManager>.GetInstance().MainPlayer.MenPai)
        {
            case 10:
                mengpai = "KZ";
                break;
            case 20:
                mengpai = "HL";
                break;
            case 30:
                mengpai = "CK";
                break;
            case 40:
                mengpai = "JK";
                break;
            default:
                break;
        }
        // Builds WS_UI_xuemai_ + sect + _0 + id: MenPai 10 with id 2 gives WS_UI_xuemai_KZ_02, or
        // WS_UI_xuemai_KZ_02_tip with TipEffect. The _0 is literal, so id 10 would give _010.
        sb.Append(mengpai).Append("_0").Append(nId);
        if (TipEffect)
        {
            sb.Append("_tip");
        }
        return sb.ToString();
    }

    /// <summary>
    /// 侧边栏显示控制
    /// </summary>
    public bool ControlEffect(bool bIsShow)
    {
        // Returns true when the button is shown locked (effects off, icons grey, forbid mark on)
        // and false when it is usable. Scene 52 locks it below realm big level 2.
        if (GameManager.gameManager.RunningScene == 52)
        {
            // Locked state: both effect roots off, the not-activated effect and forbid icon on,
            // icon and border greyed. The IsGray checks keep SetGray from being repeated.
            if ((int)GameManager.gameManager.PlayerDataPool.RealmData.BigLevel < 2)
            {
                effectRoot1.SetActive(false);
                effectRoot2.SetActive(false);
                m_unActiveEffectRoot.SetActive(true);
                m_forbidIconGo.SetActive(true);
                if (!wakeSkillIcon.IsGray)
                {
                    wakeSkillIcon.SetGray();
                }
                if (!wakeSkillIconBorder.IsGray)
                {
                    wakeSkillIconBorder.SetGray();
                }
                return true;
            }
            else
            {
                if (wakeSkillIcon.IsGray)
                {
                    wakeSkillIcon.ClearGray();
                }
                if (wakeSkillIconBorder.IsGray)
                {
                    wakeSkillIconBorder.ClearGray();
                }
                // Effects show when asked, or whenever the copy-scene UI flag is set.
                bool show = bIsShow || GameManager.gameManager.PlayerDataPool.IsCopySceneUI;
                effectRoot1.SetActive(show);
                effectRoot2.SetActive(show);
                m_unActiveEffectRoot.SetActive(false);
                m_forbidIconGo.SetActive(false);
                return false;
            }
        }
        else if (GameManager.gameManager.RunningScene == 55)
        {
            effectRoot1.SetActive(false);
            effectRoot2.SetActive(false);
            m_unActiveEffectRoot.SetActive(true);
            m_forbidIconGo.SetActive(true);
            if (!wakeSkillIcon.IsGray)
            {
                wakeSkillIcon.SetGray();
            }
            if (!wakeSkillIconBorder.IsGray)
            {
                wakeSkillIconBorder.SetGray();
            }
            return true;
        }
        else
        {
            if (GameManager.gameManager.RunningScene != 55)
            {
                if (wakeSkillIcon.IsGray)
                {
                    wakeSkillIcon.ClearGray();
                }
                if (wakeSkillIconBorder.IsGray)
                {
                    wakeSkillIconBorder.ClearGray();
                }

                //PK，Boss可以切换显示或隐藏
                bool show = bIsShow || GameManager.gameManager.PlayerDataPool.IsCopySceneUI;//boss or PK

                effectRoot1.SetActive(show);
                effectRoot2.SetActive(show);
                m_unActiveEffectRoot.SetActive(false);
                m_forbidIconGo.SetActive(false);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 显示天梯血脉UI
    /// </summary>
    public void ShowLadderMainUI()
    {
        // Unlike the locked state in ControlEffect, this leaves the not-activated root and the
        // forbid icon as they are.
        effectRoot1.SetActive(false);
        effectRoot2.SetActive(false);
        if (!wakeSkillIcon.IsGray)
        {
            wakeSkillIcon.SetGray();
        }

        if (!wakeSkillIconBorder.IsGray)
        {
            wakeSkillIconBorder.SetGray();
        }
    }
    /// <summary>
    /// 更新激活的血脉
    /// </summary>
    public void UpdateBloodAwaken(float rate, bool isAwaken)
    {
        // 激活进度
        if (effectRoot1.activeSelf)
        {
            // The renderer is looked up only after the effect has been instantiated under the root
            // (childCount > 0), and not again once cached. The effect must contain a WS_Plane_01
            // child.
            if (lineMat == null && effectRoot1.transform.childCount > 0)
            {
                m_normalEffect = effectRoot1.transform.Find(m_xuemaiNormalEffectName);
                if (m_normalEffect != null)
                {
                    lineMat = m_normalEffect.transform.Find("WS_Plane_01").GetComponent<MeshRenderer>();
                }
            }
            if (lineMat != null)
            {
                lineMat.GetPropertyBlock(m_prop);
                // The rate is written to the shader's Value property; the normal and not-activated
                // planes both receive the same rate.
                m_prop.SetFloat(ShaderProp.Value, rate);
                lineMat.SetPropertyBlock(m_prop);
            }
        }
        // 血脉未激活
        if (m_unActiveEffectRoot.activeSelf)
        {
            if (m_unActiveLineMat == null && m_unActiveEffectRoot.transform.childCount > 0)
            {
                m_unActiveEffect = m_unActiveEffectRoot.transform.Find(m_unActiveEffectName);
                if (m_unActiveEffect != null)
                {
                    m_unActiveLineMat = m_unActiveEffect.transform.Find("WS_Plane_01").GetComponent<MeshRenderer>();
                }
            }
            if (m_unActiveLineMat != null)
            {
                m_unActiveLineMat.GetPropertyBlock(m_prop);
                m_prop.SetFloat(ShaderProp.Value, rate);
                m_unActiveLineMat.SetPropertyBlock(m_prop);
            }
        }
        // 是否可激活
        if (activeEffect == null && effectRoot2.transform.childCount > 0)
        {
            activeEffect = effectRoot2.transform.Find(m_xuemaiCanUseEffectName);
            if (effect == null)
            {
                effect = effectRoot2.transform.Find(m_xuemaiUsingEffectName);
            }
        }
        if (activeEffect != null)
        {
            // The comparison is exact, so the ready effect shows only at a rate of exactly 1;
            // 0.999 hides it.
            m_IsShow = rate == 1;
            if (activeEffect.gameObject.activeSelf != m_IsShow)
            {
                activeEffect.gameObject.SetActive(m_IsShow);
            }
        }
        // 是否已激活
        if (effect != null)
        {
            // The in-use effect shows while awakened with a rate below 1; at 1 it is hidden and
            // the ready effect shows instead.
            m_IsShow = rate < 1 && isAwaken;
            if (effect.gameObject.activeSelf != m_IsShow)
            {
                effect.gameObject.SetActive(m_IsShow);
            }
        }
    }
}
