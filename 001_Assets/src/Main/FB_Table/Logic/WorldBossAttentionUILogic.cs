/*
 * Shows one boss alert at a time from the WorldBossData.ShowAttentionList queue. The
 * Event_InitBossAttention event calls Init, which reads the front id without removing it and fills
 * the head texture and the name-and-level label from the boss, role and model tables. Closing
 * dequeues the front entry, then either shows the next one or fires Event_CloseBossAttentionUI
 * when the queue is empty. Going to a boss requests travel to the front id and then clears the
 * whole queue.
 */
using System.Text;
using Shark;
using UnityEngine;

internal class WorldBossAttentionUILogic : ComponentBase
{
    private WorldBossData BossData
    {
        get { return GameManager.gameManager.PlayerDataPool.WorldBossData; }
    }

    public override void Awake()
    {
        InitAttr();
        OnEnable();
    }

    private void InitAttr()
    {
        AttributeList attrList = GetAttrList();
        HeadIcon = attrList.m_lstTexture[0];
        NameLabel = attrList.m_lstLabel[0];
        m_Button = attrList.m_lstGameObj[0];
        attrList.m_lstUIButton[0].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnGotoBtnClick));
        attrList.m_lstUIButton[1].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnCloseBtnClick));
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_InitBossAttention, Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitBossAttention, Init);
    }

    public void OnCloseBtnClick()
    {
        // Precondition: the queue still holds the entry on screen, because Queue.Dequeue throws on
        // an empty queue.
        BossData.ShowAttentionList.Dequeue();
        if (BossData.ShowAttentionList.Count > 0)
        {
            Init();
        }
        else
        {
            CEventManager.Instance.FireEvent(EEventType.Event_CloseBossAttentionUI);
        }
    }

    public void OnGotoBtnClick()
    {
        // The id is read before OnCloseBtnClick removes it. That call may already show the next
        // entry or fire the close event, and the queue is then cleared so no alert remains.
        int id = BossData.ShowAttentionList.Peek();
        OnCloseBtnClick();
        BossData.RequestGotoWorldBoss(id);
        BossData.ShowAttentionList.Clear();
        CEventManager.Instance.FireEvent(EEventType.Event_CloseBossAttentionUI);
    }

    private void Init()
    {
        if (BossData == null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_CloseBossAttentionUI);
            return;
        }

        if (BossData.ShowAttentionList.Count <= 0)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_CloseBossAttentionUI);
            return;
        }

        int id = BossData.ShowAttentionList.Peek();
        // A missing boss or role row returns silently and leaves the previous icon and name on
        // screen.
        FB_WorldBoss worldBossData = FB_WorldBossProvider.Instance.GetDataById(id);
        if (worldBossData == null)
        {
            return;
        }

        int param = worldBossData.Param;
        FB_RoleBaseAttr roleBaseAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(param);
        if (roleBaseAttr == null)
        {
            return;
        }

        FB_CharModel charModel =
            FB_CharModelProvider.Instance.GetDataById(roleBaseAttr.CharModelID);
        if (charModel != null)
        {
            // The icon is queued as a load task from Texture/BossIcon/ by name; an empty name or
            // one containing Nil skips loading and keeps the old texture.
            if (!string.IsNullOrEmpty(charModel.HeadPic) && !charModel.HeadPic.Contains("Nil"))
            {
                GameManager.gameManager.ABManager.AddLoadTask(
                    new TexutrueLoadTask("Texture/BossIcon/" + charModel.HeadPic, HeadIcon, null));
            }
        }

        // The pooled builder is recycled once the string is built. The text is the name followed
        // directly by Lv. and the level, e.g. a name then Lv.60.
        StringBuilder stringBuilder = MyStrBuilder.Get();
        stringBuilder.Append(roleBaseAttr.Name);
        stringBuilder.Append("Lv.");
        stringBuilder.Append(roleBaseAttr.Level);
        string nameText = stringBuilder.ToString();
        MyStrBuilder.Recycle(stringBuilder);
        UIManager.SetLabel(NameLabel, nameText);
    }

    private UITexture HeadIcon;

    private UILabel NameLabel;

    private GameObject m_Button;
}
