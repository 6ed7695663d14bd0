/*
 * Shows three item icons on the anniversary panel. Awake binds three item controls and the close
 * button, and Start fills slot i with the item id from client config row 2501 + i, using the bit
 * number read for show-type list 7301.
 */
using Games.GlobeDefine;
using Games.Item;
using Shark;
using UnityEngine;
using UnityEngine.UI;
using notBase;

public class MarryJiNianRi : ComponentBase
{


    private int m_BitNum;

    public UIItemCtrl[] ItemList = new UIItemCtrl[3];
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7301);
        AttributeList attrlist = GetAttrList();
        ItemList[0] = CheckAndAddComp<UIItemCtrl>(attrlist.m_lstGameObj[0]);
        ItemList[1] = CheckAndAddComp<UIItemCtrl>(attrlist.m_lstGameObj[1]);
        ItemList[2] = CheckAndAddComp<UIItemCtrl>(attrlist.m_lstGameObj[2]);

        attrlist.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        // Start is called directly here, so the slots are filled during Awake.
        Start();
    }

    public void Start()
    {
        for (int i = 0; i < 3; i++)
        {
            var vData = FB_ClientConfigProvider.Instance.GetDataById(2501 + i);
            // A missing config row leaves that slot as it was.
            if (vData != null)
            {
                CItem vItem = new CItem
                {
                    ItemId = vData.Param,
                };
                ItemList[i].ChangeItem(vItem, m_BitNum);
                ItemList[i].SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }
        
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(enSoundID.SoundID_Ui_Button_Click);
        UIManager.CloseUI(406);
    }



}
