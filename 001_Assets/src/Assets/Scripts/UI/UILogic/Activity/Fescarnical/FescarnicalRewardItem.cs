/*
 * Shows one point-threshold reward of the festival carnival and lets the player claim it. InitInfo
 * stores the mission row, writes the score label and icon, then calls UpdateShopInfo.
 * UpdateShopInfo compares the carnival points with ScoreLimit and reads the claim bit through
 * GetTreasureRecord. OnClickLingQuBtn sends the claim request.
 */
using System;
using Games.Item;
using Shark;
using UnityEngine;
using UnityEngine.UI;

public class FescarnicalRewardItem : ComponentBase
{
    /// <summary>
    /// AttributeList slots are read by index: game objects 0 to 3, label 0 and button 0.
    /// </summary>
    private void InitInspector()
    {
        this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(7601);
        AttributeList component = base.transform.GetComponent<AttributeList>();
        var lstGameObj = component.m_lstGameObj;
        this.m_ItemIcon = base.CheckAndAddComp<UIItemCtrl>(lstGameObj[0], true, null);
        this.m_Lingqu = lstGameObj[1];
        this.m_YiLingqu = lstGameObj[2];
        var lstLabel = component.m_lstLabel;
        this.m_JiFen = lstLabel[0];
        this.m_ItemBg = lstGameObj[3].GetComponent<GrayUISprite>();
        component.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickLingQuBtn)));
    }

    public override void OnEnable()
    {
    }

    public override void Awake()
    {
        this.InitInspector();
        this.OnEnable();
    }

    /// <summary>
    /// Reads vInfo, so it needs InitInfo first. Below ScoreLimit neither marker shows. At or above
    /// it, a clear bit means claimable and shows m_Lingqu, while a set bit greys the icon and
    /// background, shows m_YiLingqu, and removes the icon's quality effect and button click.
    /// </summary>
    public void UpdateShopInfo()
    {
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_FESTIVAL_CARNIVAL_POINTS) >= this.vInfo.ScoreLimit)
        {
            if (!this.GetTreasureRecord(this.vInfo.ID, 1131))
            {
                this.m_Lingqu.SetActive(false);
                this.m_YiLingqu.SetActive(true);
                this.m_ItemBg.SetGray();
                this.m_ItemIcon.SetGray();
                this.m_ItemIcon.ClearQualityEffect();
                this.m_ItemIcon.ClearButtonClick();
            }
            else
            {
                this.m_Lingqu.SetActive(true);
                // The effect is created only when m_Lingqu has no children, so repeated updates do
                // not stack copies.
                if (this.m_Lingqu.transform.childCount == 0)
                {
                    EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_JRKH_02", this.m_Lingqu, 0, "FescarnicalEffect", -1, null, false);
                }
                this.m_YiLingqu.SetActive(false);
            }
        }
        else
        {
            this.m_Lingqu.SetActive(false);
            this.m_YiLingqu.SetActive(false);
        }
    }

    public void InitInfo(FB_SYHFestivalCarnivalMission Index)
    {
        this.vInfo = Index;
        // The label is the raw ScoreLimit number followed by dictionary string 1671036.
        this.m_JiFen.text = Index.ScoreLimit.ToString() + StrDictionary.GetClientDictionaryString(1671036, Array.Empty<object>());
        CItem citem = new CItem();
        citem.ItemId = this.vInfo.ShowItemId;
        this.m_ItemIcon.ChangeItem(citem, this.m_BitNum);
        this.m_ItemIcon.SetBtnOnClickNoneBtnAndNoneGetPath();
        this.UpdateShopInfo();
    }

    public void OnClickLingQuBtn()
    {
        CG_TimeLimitActivity_Ask cg_TimeLimitActivity_Ask = new CG_TimeLimitActivity_Ask();
        cg_TimeLimitActivity_Ask.TimeLimitActivityId = 16;
        cg_TimeLimitActivity_Ask.ReqType = 1;
        // vInfo.ID is both the index sent to the server and the bit that GetTreasureRecord reads.
        cg_TimeLimitActivity_Ask.SelectIndex = this.vInfo.ID;
        NetworkSystem.Instance.SendMessage(cg_TimeLimitActivity_Ask);
    }

    /// <summary>
    /// Returns true when bit Index of mission value Md is clear. For Index 3: a value of 8 gives 8
    /// &amp; 8 = 8, which is not zero, so the result is false (claimed); a value of 0 gives true.
    /// The int shift uses only the low five bits of Index, so 33 reads bit 1.
    /// </summary>
    public bool GetTreasureRecord(int Index, int Md)
    {
        return (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)Md) & 1 << Index) == 0;
    }

    private UIItemCtrl m_ItemIcon;

    private GameObject m_Lingqu;

    private GameObject m_YiLingqu;

    private UILabel m_JiFen;

    private GrayUISprite m_ItemBg;

    private FB_SYHFestivalCarnivalMission vInfo;

    private int m_BitNum;
}
