/*
 * Drives a simpler instance entry panel that offers only a teleport button, with no team matching
 * and no run multiplier. InitEnterPanel picks one of two scene icons by activity ID and lets the
 * base class fill m_CopySceneData. It then compares the owned count of the cost item with CostNum,
 * shows that ratio and stores the result in m_bIsEnougth. Btn3OnClick checks the current scene and
 * the player level, then either shows a tip about the missing item or closes the panels and sends
 * a CG_RequestGoToCopyScene.
 */
using System.Text;
using UnityEngine;
using Shark;
using Games.Item;

public class HuanTianShenDianEnterPanelLogic : EnterModelPanelLogic
{
    private int m_CDTime;

    private bool m_bIsCD = false;
    private bool m_bIsEnougth = false;
    private bool m_bCanJoin = false;

    private bool m_IsCD = false;

    Shark.FB_ActivityBase vActivityBase;
    private GameObject m_CopySceneIcon_HuanTianShenDian;
    private GameObject m_CopySceneIcon_ShenWangYouLeChang;
    public override void Awake()
    {

        InitAttr();
        AttributeList tAttributeList = this.gameObject.GetComponent<AttributeList>();
        if (tAttributeList != null)
        {
            if (tAttributeList.m_lstUIButton.Count > 5 && tAttributeList.m_lstUIButton[5] != null)
            {
                tAttributeList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnClickHelp));
            }
        }
        OnEnable();
    }

    public override void OnEnable()
    {
    }


    public override void OnDisable()
    {
    }



    public override void OnDestroy()
    {
        OnDisable();
    }

    public override void InitEnterPanel(FB_ActivityBase vData, bool bIsCanBuyCount, bool bIsNeedMenPiao)
    {
        // Icons are looked up by child name while the first field is still null; if either child
        // is missing, neither icon is toggled below.
        if(m_CopySceneIcon_HuanTianShenDian == null)
        {
            Transform buyItemQ = transform.Find("CopySceneIcon");
            if (buyItemQ != null)
                m_CopySceneIcon_HuanTianShenDian = buyItemQ.gameObject;

            buyItemQ = transform.Find("CopySceneIcon2");
            if (buyItemQ != null)
                m_CopySceneIcon_ShenWangYouLeChang = buyItemQ.gameObject;
        }

        // Only ID 61 shows the second icon; every other ID shows the first.
        if(vData.ID == 61)
        {
            //神王游乐场
            if(m_CopySceneIcon_ShenWangYouLeChang != null && m_CopySceneIcon_HuanTianShenDian != null)
            {
                m_CopySceneIcon_ShenWangYouLeChang.SetActive(true);
                m_CopySceneIcon_HuanTianShenDian.SetActive(false);
            }
        }
        else
        {
            //幻天试炼
            if(m_CopySceneIcon_ShenWangYouLeChang != null && m_CopySceneIcon_HuanTianShenDian != null)
            {
                m_CopySceneIcon_ShenWangYouLeChang.SetActive(false);
                m_CopySceneIcon_HuanTianShenDian.SetActive(true);
            }
        }


        vActivityBase = vData;
        // The base call must come before m_CopySceneData is read below.
        base.InitEnterPanel(vData, bIsCanBuyCount, bIsNeedMenPiao);
        CItem consumeItem = new CItem();
        consumeItem.ItemId = (int)m_CopySceneData.CostItemID;
        m_MenPiaoCtrl.ChangeItem(consumeItem);

        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_CopySceneData.CostItemID);
        // When short, the owned count is wrapped in an NGUI colour tag closed by [-]: owning 1 of
        // 3 shows a coloured 1 then /3, while owning 4 of 3 shows plain 4/3.
        if (itemCount < m_CopySceneData.CostNum)
        {
            m_bIsEnougth = false;

            StringBuilder builder = MyStrBuilder.Get();
            builder.Append("[ff0a0a]");
            builder.Append(itemCount);
            builder.Append("[-]/");
            builder.Append(m_CopySceneData.CostNum);
            string str = builder.ToString();
            MyStrBuilder.Recycle(builder);

            m_MenPiaoCost.text = str;
        }
        else
        {
            m_bIsEnougth = true;

            StringBuilder builder = MyStrBuilder.Get();
            builder.Append(itemCount);
            builder.Append("/");
            builder.Append(m_CopySceneData.CostNum);
            string str = builder.ToString();
            MyStrBuilder.Recycle(builder);

            m_MenPiaoCost.text = str;
        }

        // Only the third button stays visible, so Btn3OnClick is this panel's only way in.
        m_Btn1.SetActive(false);
        m_Btn2.SetActive(false);
        m_Btn3.SetActive(true);
        //提示：去完成活动
        m_Btn3.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1671007);
    }

   
    

   

    #region 传送按钮点击响应
    public override void Btn3OnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)enUISound.BtnMiddleClick);
        base.Btn3OnClick();
        FB_SceneClass data = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if(data == null)
        {
            return;
        }

        // Same scene and level gates as ExpEnterPanelLogic.Btn3OnClick, but no run-count or
        // cooldown check follows.
        if(m_CopySceneData.MinLvl > GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(8548,""));
            return;
        }
        else if(data.CanEnterCopyScene == false)
        {
            MessageTipManager.ShowTips(2003188);
            return;
        }
        else if(data.Type == (int)EnSceneType.CopyScene || data.SceneID == (int)EnSceneType.XinShou)
        {
            MessageTipManager.ShowTips(24021);
            return;
        }

        if (m_CopySceneData != null)
        {
            if (!m_bIsEnougth)
            {
                FB_CommonItem enterItem = FB_CommonItemProvider.Instance.GetDataById(m_CopySceneData.CostItemID);

                if (enterItem != null)
                {
                    MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(24014, enterItem.Name));
                }
            }
            else
            {
                UIManager.CloseUI((int)EUIType.ItemInfo);
                UIManager.CloseUI((int)EUIType.CopySceneEnter);
                // The request carries only the instance Id; Multiple is not set.
                CG_RequestGoToCopyScene msg = new CG_RequestGoToCopyScene();
                msg.CopySceneId = (int)m_CopySceneData.Id;
                NetworkSystem.Instance.SendMessage(msg);
            }
        }
    }
    #endregion
    #region 帮助按钮点击事件
    public void OnClickHelp()
    {

        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(97407).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(97406), NGUIText.Alignment.Left);
    }
    #endregion
}
