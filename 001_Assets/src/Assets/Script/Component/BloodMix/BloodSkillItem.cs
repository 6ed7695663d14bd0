/*
 * Shows one skill icon in a grid, with a lock overlay, an unlock effect holder and a red point.
 * The panel fills it through InitSkillItem from the passive skill table. InitBloodSkill fills it
 * from another table and can leave the mix ID at -1. A click shows a skill tip whose type depends
 * on whether a mix ID is set.
 */
using System.Collections;
using System.Collections.Generic;
using Games.GlobeDefine;
using UnityEngine;
using Shark;
public class BloodSkillItem : ComponentBase
{
    private UISprite m_Icon;
    private GameObject m_Lock;
    private int m_SkillId;
    private int m_MixId;
    private GameObject m_ActEff;        //解锁时的特效
    private GameObject m_ReEff;         //小红点

    private Coroutine effCoroutine;

    private void InitInspector()
    {
        var litComp = GetAttrList();
        var litObj = litComp.m_lstGameObj;
        // The indices follow the inspector list order on the prefab.
        m_Lock = litObj[0];
        m_ActEff = litObj[1];
        m_ReEff = litObj[2];

        var litSprite = litComp.m_lstSprite;
        m_Icon = litSprite[0];
        // The button object is passed to the handler so the tip can be placed at its screen
        // position.
        litObj[3].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnSkillBtnClick, litObj[3]));
    }

    public override void Awake()
    {
        InitInspector();
        OnEnable();

    }
    public void InitSkillItem(int SkillId, bool IsLock, int MixId)
    {
        var skill = FB_PassiveSkillBaseProvider.Instance.GetDataById(SkillId);
        if (skill != null)
        {
            UIManager.SetSkillIcon(m_Icon, skill.Icon);
        }
        m_SkillId = SkillId;
        m_MixId = MixId;
        // Uses the lock state exactly as passed in; the panel passes true while the bloodline is
        // unmixed.
        m_Lock.SetActive(IsLock);
    }
    //打开红点,当这个特殊技能在下次解锁的时候触发
    public void OpenReEff(int MixId)
    {
        // The red point shows for entries whose bloodline ID is at or below MixId; for example,
        // MixId 3 lights the entries of 1, 2 and 3.
        if (m_MixId <= MixId)
        {
            m_ReEff.SetActive(true);
        }
        else
        {
            m_ReEff.SetActive(false);
        }
    }
    //播放解锁的特效
    public void PlaySkillEffect()
    {
        //先解锁
        m_ActEff.transform.Find("Lock").gameObject.SetActive(true);
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jinengshengji_02", m_ActEff, 0, "BG_FirstEffect", 3000);
        AddAndProcessCoroutine(CloseLock(m_ActEff));
    }

    //取消解锁特效
    public void RemoveSkillEffect()
    {
        // Removes every effect in that group, not only the one this item created.
        EffectManager.Instance.RemoveByGroupName("BG_FirstEffect");
        if(effCoroutine != null)
        {
            RemoveCoroutine(CloseLock(m_ActEff));
            effCoroutine = null;
        }
    }

    IEnumerator CloseLock(GameObject vObj)
    {
        yield return new WaitForSeconds(0.2f);
        vObj.transform.Find("Lock").gameObject.SetActive(false);

        effCoroutine = null;
    }

    public void InitBloodSkill(int SkillId, int MixId = -1)
    {
        var skill = FB_SkillExProvider.Instance.GetDataById(SkillId);
        if (skill != null)
        {
            m_SkillId = SkillId;
            m_Lock.SetActive(false);
            m_MixId = MixId;
            UIManager.SetSkillIcon(m_Icon, skill.Icon);
        }
    }
    public void OnSkillBtnClick(GameObject go)
    {
        // -1 means no bloodline, so the plain skill tip is used with mix ID 0.
        if (m_MixId != -1)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
            Vector3 vLocalpos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
            Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.BoolSkillTip, vLocalpos,  m_SkillId, m_MixId, 1);
        }
        else
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
            Vector3 vLocalpos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
            Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.NormalSkill, vLocalpos, m_SkillId, 0, 1);
        }
    }

}
