/*
 * Drives one red-packet button. It shows a looping effect while its packet's status is 0, opens
 * the packet panel on click, and plays a one-off burst effect when the burst event names its
 * packet. Init supplies the packet data, and OnEnable/OnDisable tie the burst handler to the
 * event.
 */
using UnityEngine;
using Shark;

public class AcRedBagBtnItem : ComponentBase
{
    private GameObject m_EffectRoot;
    private GameObject m_EffectRootBaoDian;
    private SMDTianCiHongFuData mRedData;
    private string mEffectName;
    private string mEffectGroupName;

    private string m_EffectBaoDian;
    private string m_EffectGroupBaoDian;

    public override void Awake()
    {
        // InitVar must run first because the effect created in InitInspector reads mEffectName and
        // mEffectGroupName.
        InitVar();
        InitInspector();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_PlayAcRedBagBtnItemBaoDian, PlayBaoDian); //播放爆点动画
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_PlayAcRedBagBtnItemBaoDian, PlayBaoDian); //播放爆点动画
    }

    public override void OnDestroy()
    {
        ResetInspector();
        ResetVar();
    }

    //Init
    public void Init(SMDTianCiHongFuData m_RedBag)
    {
        mRedData = m_RedBag;
        // A null packet also hides the effect; activeSelf is compared first so SetActive runs only
        // on a change.
        bool isRun = m_RedBag != null && m_RedBag.RedPackageStatu == 0;
        if (m_EffectRoot.activeSelf != isRun)
        {
            m_EffectRoot.SetActive(isRun);
        }
    }

    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        m_EffectRoot = attrList.m_lstGameObj[0];
        m_EffectRootBaoDian = attrList.m_lstGameObj[1];
        EffectManager.Instance.CreateEffect(mEffectName, m_EffectRoot, 0, mEffectGroupName);
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnBtnAcRedBagItemClick));
    }

    private void InitVar()
    {
        mEffectName = "WSUIeffect/WS_UI_kaihongbao_02";
        mEffectGroupName = "AcRedBagBtnItemEffect";
        m_EffectBaoDian = "WSUIeffect/WS_UI_TCHF_bd_01";
        m_EffectGroupBaoDian = "AcRedBagBaoDian";
        mRedData = null;
    }

    private void ResetInspector()
    {
        m_EffectRoot = null;
        m_EffectRootBaoDian = null;
    }

    private void ResetVar()
    {
        mEffectName = "";
        mEffectGroupName = "";
        m_EffectBaoDian = "";
        m_EffectGroupBaoDian = "";
        mRedData = null;
    }

    private void OnBtnAcRedBagItemClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003); //点击音效
        UIManager.ShowUI(UIInfo.SMDTianCiHongFuPanel, (bSync, vParam) =>
        {
            // The current packet is stored inside the load callback, after the panel exists and
            // before Event_ShowTipAcRedBag fires.
            GameManager.gameManager.PlayerDataPool.AcRedBagData.CurAcRedbagData = mRedData;
            CEventManager.Instance.FireEvent(EEventType.Event_ShowTipAcRedBag, true);
        });
    }

    private void PlayBaoDian(int mIndex)
    {
        // With no packet assigned the index check is skipped and the burst plays for any index.
        if (mRedData != null && mRedData.GetRedPackageIndex != mIndex)
        {
            return;
        }
        // Removing the group first keeps repeated events from stacking burst effects.
        EffectManager.Instance.RemoveByGroupName(m_EffectGroupBaoDian);
        EffectManager.Instance.CreateEffect(m_EffectBaoDian, m_EffectRootBaoDian, 0, m_EffectGroupBaoDian, 2000);
    }
}
