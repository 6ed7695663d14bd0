/*
 * Controls one tab in a set of plans. Init reads two feature-unlock bits: one for the feature
 * itself and one for this tab's position, which drives the locked overlay. A click on an unlocked
 * tab moves the highlight from the tab in the static selectTab to this one. It then reports the
 * index and plan data to the owner's callback. A locked tab shows its unlock condition instead.
 */
using Shark;
using UnityEngine;
using Games.GlobeDefine;
using System;

public class ShenTongPlanTab : ComponentBase
{
    UILabel nameLabel;
    UISprite bg;
    GameObject selectBg;
    UIButton btn;
    GameObject unActive;
    int index;
    SMDChangeShenTongInfo info;
    Action<int, SMDChangeShenTongInfo> onClick;

    bool isActive1;
    bool isActive2;

    public static ShenTongPlanTab selectTab;
    AttributeList m_AttriList;

    public int Index
    {
        get
        {
            return index;
        }
    }

    public SMDChangeShenTongInfo Info
    {
        get
        {
            return info;
        }
    }

    public override void Awake()
    {
        InitAttr();
        EventDelegate.Add(btn.onClick, OnClickEx);
    }

    void InitAttr()
    {
        m_AttriList = GetAttrList();

        btn = gameObject.GetComponent<UIButton>();
        nameLabel = m_AttriList.m_lstLabel[0];
        bg = m_AttriList.m_lstSprite[0];
        selectBg = m_AttriList.m_lstGameObj[0];
        unActive = m_AttriList.m_lstGameObj[1];
    }



    public void Init(int index, SMDChangeShenTongInfo info, Action<int, SMDChangeShenTongInfo> onClick)
    {
        this.index = index;
        this.info = info;
        this.onClick = onClick;

        nameLabel.text = info.Name;
        isActive1 = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EnumFunctionOpen.ShenTong);
        // Each tab has its own unlock bit counted from ShenTong1, so index 2 checks bit ShenTong1
        // + 2.
        isActive2 = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EnumFunctionOpen.ShenTong1 + index);
        unActive.SetActive(!isActive2);
    }

    private void OnClickEx()
    {
         // Ignores clicks on the tab that is already selected. It reads selectTab, so a tab must
         // first be selected through OnClick before any button click.
         if (selectTab.index != this.index)
         {
             GameManager.gameManager.SoundManager.PlaySoundEffect(21046, 1.0f);
             OnClick();
         }
    }

    public void OnClick()
    {
        // While the feature itself is locked, the click does nothing and shows no message.
        if (!isActive1)
        {
            return;
        }

        if (!isActive2)
        {
            // The function table row with the same id as the unlock bit supplies the parameter for
            // the locked-tab message.
            FB_FunctionBase data = FB_FunctionBaseProvider.Instance.GetDataById((int)EnumFunctionOpen.ShenTong1 + index);
            MessageTipManager.ShowTips(1738, data.UnlockParam);
            return;
        }

        if (selectTab != null && selectTab.selectBg != null)
        {
            selectTab.selectBg.SetActive(false);
            // The previous tab gets back the unselected name colour, and this tab takes the
            // selected one below.
            selectTab.nameLabel.color = Utils.GetColorByString("FFEAC5");
        }
        selectBg.SetActive(true);
        nameLabel.color = Utils.GetColorByString("2D303C");
        selectTab = this;
        onClick(index, info);

    }

    public void ChangeName(string str)
    {
        // Only the label changes; Info keeps its own Name.
        nameLabel.text = str;
    }
}
