/*
 * Drives one cell of the pose picker. Awake binds five widgets by their position in the attribute
 * list. Init fills the cell's name and icon from an FB_PoseBase row, records whether the main
 * player has unlocked the pose, and routes clicks through PoseUILogic.OnClick back to OnItemClick.
 * Cooldown is shown as a mask whose fill is the remaining share of one cooldown entry in the
 * player data pool: UpdateCD starts the display and Update shrinks the mask until the cooldown
 * ends. A click sends a play request, shows a tip, or asks the owning logic to show how to unlock
 * the pose.
 */
using Shark;
using UnityEngine;

/// <summary>
/// 单个表情项
/// </summary>
public class PoseItem : ComponentBase
{
    public UILabel m_PoseName;
    public UISprite m_PoseIcon;
    public UISprite m_Mask;
    public UISprite m_CDIcon;
    public UISprite m_LockIcon;
    FB_PoseBase m_PoseBase;
    bool m_bIsLocked;

    /// <summary>
    /// The attribute list is read by index, so its entries must be ordered as name, icon, mask,
    /// cooldown icon, lock icon.
    /// </summary>
    public override void Awake()
    {
        AttributeList attrList = GetAttrList();
        m_PoseName = attrList.m_lstGameObj[0].GetComponent<UILabel>();
        m_PoseIcon = attrList.m_lstGameObj[1].GetComponent<UISprite>();
        m_Mask     = attrList.m_lstGameObj[2].GetComponent<UISprite>();
        m_CDIcon   = attrList.m_lstGameObj[3].GetComponent<UISprite>();
        m_LockIcon = attrList.m_lstGameObj[4].GetComponent<UISprite>();

        OnEnable();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        if (m_bIsCD)
        {
            // Fill is time left over total time, e.g. 3000 left of 10000 gives 0.3, so the mask
            // shrinks toward empty as the cooldown runs down.
            m_Mask.fillAmount = GetAmount();
            if (m_CooldownData.WhetherOutCd(POSE_COOLDOWN_ID))
            {
                m_bIsCD = false;
                // Resetting the fill to full before hiding leaves the mask ready for the next
                // cooldown.
                m_Mask.fillAmount = 1.0f;
                m_Mask.gameObject.SetActive(false);
            }
        }
    }

    PoseUILogic m_PoseUILogic;

    public void Init(object obj, FB_PoseBase vPoseBase)
    {
        // Only a PoseUILogic owner is kept; any other object leaves the previous owner in place,
        // and clicks are hooked only when an owner is set.
        if (obj is PoseUILogic)
        {
            m_PoseUILogic = obj as PoseUILogic;
        }
        m_PoseBase = vPoseBase;
        m_PoseName.text = vPoseBase.Name;
        m_PoseIcon.spriteName = vPoseBase.IconPath;
        // 动作解锁
        if (ObjManager.Instance.MainPlayer != null)
        {
            // With no main player this block is skipped and m_bIsLocked keeps its earlier value,
            // which is false on a fresh item.
            if (!ObjManager.Instance.MainPlayer.IsPoseUnLock(vPoseBase.Id))
            {
                m_LockIcon.gameObject.SetActive(true);
                m_bIsLocked = true;
            }
            else
            {
                m_LockIcon.gameObject.SetActive(false);
                m_bIsLocked = false;
            }
        }

        if(m_PoseUILogic != null)
        {
            UIEventListener.Get(gameObject).onClick = m_PoseUILogic.OnClick;
        }

        // Runs last because UpdateCD reads the lock flag set above, so locked items never show the
        // cooldown mask.
        UpdateCD();
    }

    public void UpdateCD()
    {
        if (m_bIsLocked)
        {
            return;
        }

        // Every item uses the same cooldown id, so the cooldown is shared by all poses rather than
        // tracked per pose.
        if (!m_CooldownData.WhetherOutCd(POSE_COOLDOWN_ID))
        {
            m_bIsCD = true;
            m_Mask.fillAmount = GetAmount();
            m_Mask.gameObject.SetActive(true);
        }
    }

    float GetAmount()
    {
        return (float)m_CooldownData.GetCdTimeLeft(POSE_COOLDOWN_ID) / (float)m_CooldownData.GetCdTime(POSE_COOLDOWN_ID);
    }

    /// <summary>
    /// 表情cd的statid
    /// </summary>
    const int POSE_COOLDOWN_ID = 202;

    bool m_bIsCD = false;
    const int CANNOT_PLAY_POSE_DICT = 5999;

    CCoolDownData m_CooldownData
    {
        get { return GameManager.gameManager.PlayerDataPool.CoolDownData; }
    }

    public void OnItemClick()
    {
        // The cooldown tip only blocks unlocked poses; a locked pose still reaches its unlock tip
        // during a cooldown.
        if (!m_CooldownData.WhetherOutCd(POSE_COOLDOWN_ID) && !m_bIsLocked)
        {
            MessageTipManager.ShowTips(2998);
            return;
        }

        if (m_PoseBase != null)
        {
            if (!m_bIsLocked)
            {
                if (ObjManager.Instance.MainPlayer != null)
                {
                    if (ObjManager.Instance.MainPlayer.IsCanPlayPose())
                    {
                        // 发送播放表情消息
                        CG_PlayPose pk = new CG_PlayPose();
                        pk.PoseId = m_PoseBase.Id;
                        NetworkSystem.Instance.SendMessage(pk);
                        // Hides the owning pose window once the request is sent.
                        m_PoseUILogic.gameObject.SetActive(false);                      
                    }
                    else
                    {
                        MessageTipManager.ShowTips(CANNOT_PLAY_POSE_DICT);
                    }
                }
            }
            else
            {
                // 提示解锁方式
                if (m_PoseUILogic != null)
                {
                    m_PoseUILogic.ShowTip(transform.position, m_PoseBase.Id);
                }
                else
                {
                    MessageTipManager.ShowTips(15003); // 功能未开启
                }
            }
        }
    }
}
