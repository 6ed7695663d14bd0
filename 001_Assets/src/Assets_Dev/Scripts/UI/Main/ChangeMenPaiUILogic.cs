/*
 * Drives a panel where the player picks another MenPai and sex entry, previews its model, sees
 * which change conditions are met and sends a change request. OnShowUI fires
 * Event_ShowChangeMenPaiUI with an item guid, and Init, registered in OnEnable, handles it. Init
 * reads that item's use parameters to limit the left list, InitLeftList builds the list, and the
 * first row is then selected through OnMenPaiUnitBtnClick. Selecting a row loads a preview model
 * through InitFakeObj and rebuilds the condition rows through InitRightPanel. OnChangeBtnClick
 * checks the conditions again and needs LoadModelFinish to have captured a MeshControlHelper
 * before it sends CG_ChangeMenPai_Ask.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;
using Games.FakeObject;
using Games.Item;
using Games.GlobeDefine;
using CustomData;
using Games;

/// <summary>
/// 门派转换界面
/// </summary>
public class ChangeMenPaiUILogic : ComponentBase
{
    #region att
    /// <summary>
    /// Template row cloned by InitLeftList when the grid has too few children.
    /// </summary>
    GameObject MenPaiUnit;
    UIGrid MenPaiList;
    Transform MenPaiListTr;
    UIScrollView ScrollView;
    GameObject ConditionUnit;
    UIGrid ConditionList;
    Transform ConditionListTr;
    UITexture FakeTexture;
    GameObject selectItem;
    /// <summary>
    /// ChangeJobBase id of the selected row, or -1 before any selection. OnChangeBtnClick returns
    /// at once while it is negative.
    /// </summary>
    int CurId = -1;
    FakeObject FakeObj = new FakeObject();
    /// <summary>
    /// Guid received by Init and sent unchanged in the change request.
    /// </summary>
    long ItemGuid = -1;
    /// <summary>
    /// -1 means no sex has been read from a row yet, and isChangeSex treats that as no change.
    /// </summary>
    int m_curSelectSex = -1;
    /// <summary>
    /// Stays null until a preview model finishes loading. While it is null, OnChangeBtnClick sends
    /// nothing but still closes the panel.
    /// </summary>
    MeshControlHelper m_Meshctrl;
    GameObject title;
    #endregion
    // Use this for initialization
    public override void Awake()
    {
        // Must come first because it assigns title, which the next call uses.
        InitAttr();
        this.CheckAndAddComp<UICommonTitle>(title, true)
            .Init(
            348, true, false,
            MONEYTYPE.CUSTOM2,
            MONEYTYPE.MONEYTYPE_BINDSILVER,
            MONEYTYPE.MONEYTYPE_BINDPOINT,
            MONEYTYPE.MONEYTYPE_INVALID);

        MenPaiList = (transform.Find("ChangeMePaiPanel/LeftPanel/SVRoot/Scroll View/Grid").GetComponent<UIGrid>());
        MenPaiListTr = MenPaiList.transform;
        ConditionUnit = (transform.Find("ChangeMePaiPanel/RightPanel/Conditon/Grid/ConditionUnit").gameObject);
        ConditionList = (transform.Find("ChangeMePaiPanel/RightPanel/Conditon/Grid").GetComponent<UIGrid>());
        ConditionListTr = ConditionList.transform;
        FakeTexture = (transform.Find("ChangeMePaiPanel/FakeTexture").GetComponent<UITexture>());

        // The UI texture shows the target texture of the scene's FakeObjRoot camera, so the
        // preview model loaded into FakeObjTrans appears in the panel.
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        // Registers Init for the show event once setup is done, so a fired event can fill the
        // panel.
        OnEnable();
    }
    private void InitAttr()
    {
        AttributeList selfAttr = this.GetAttrList();
        List<GameObject> gameObjs = selfAttr.m_lstGameObj;
        List<UIButton> btns = selfAttr.m_lstUIButton;
        // The slots in the attribute list are positional: object 0 is the row template, object 1
        // holds the scroll view, object 2 is the title, and button 2 is the change button.
        MenPaiUnit = gameObjs[0];
        ScrollView = gameObjs[1].GetComponent<UIScrollView>();
        title = gameObjs[2];
        btns[2].onClick.Add(new EventDelegate(OnChangeBtnClick));
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_ShowChangeMenPaiUI, Init);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_ShowChangeMenPaiUI, Init);
    }
    public override void OnDestroy()
    {
        OnDisable();
        // Hides the preview model so it does not stay visible after the panel is gone.
        FakeObj.HideFakeObj(true);
    }

    public void OnMenPaiUnitBtnClick(GameObject go)
    {
        // Clicking the row that is already selected does nothing, so the model is not reloaded.
        if (selectItem == go)
        {
            return;
        }
        int nMenPaiId = -1;
        int nSexId = -1;
        // InitLeftList names each row after its ChangeJobBase id. A name that does not parse is
        // ignored.
        if (!int.TryParse(go.name, out nMenPaiId))
        {
            return;
        }
        FB_ChangeJobBase data = FB_ChangeJobBaseProvider.Instance.GetDataById(nMenPaiId);
        if (data == null)
        {
            return;
        }
        // Clears the highlight on the previous row before moving it to this one.
        if (selectItem != null)
        {
            selectItem.transform.Find("Select").gameObject.SetActive(false);
        }
        selectItem = go;
        selectItem.transform.Find("Select").gameObject.SetActive(true);
        // InitLeftList writes the row's sex id as the name of the first child of SexIdRoot.
        if (!int.TryParse(go.transform.Find("SexIdRoot").GetChild(0).name, out nSexId))
        {
            return;
        }
        m_curSelectSex = nSexId;
        // The model id depends on sex. Any other sex value leaves the previous preview in place,
        // although CurId is still updated below.
        if (nSexId == (int)ESex.ESEX_MALE)
        {
            InitFakeObj(data.CardFakeObjId);
        } 
        else if (nSexId == (int)ESex.ESEX_Female)
        {
            InitFakeObj(data.CardFakeObjIdFemale);
        }
            

        CurId = nMenPaiId;
        InitRightPanel();
    }

    public void OnChangeBtnClick()
    {
        if (CurId < 0)
        {
            return;
        }
        FB_ChangeJobBase data = FB_ChangeJobBaseProvider.Instance.GetDataById(CurId);
        if (data == null)
        {
            return;
        }
        // Conditions are checked in table order. The first one that fails shows its own tip and
        // ends the loop, so at most one tip appears.
        bool bCond = true;
        List<FB_ChangeMenPaiCondition> list = FB_ChangeMenPaiConditionProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            switch((EChangeMenPaiConditionType)list[i].Type)
            {
                case EChangeMenPaiConditionType.ECMPCT_LEVEL:
                    // For example, level 30 against Param 40 fails and shows tip 48007.
                    bCond = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level >= list[i].Param;
					if(!bCond)
						MessageTipManager.ShowTips(48007);
					break;
                case EChangeMenPaiConditionType.ECMPCT_SCENECLASS:
                    bCond = GameManager.gameManager.PlayerDataPool.CurSceneClassId == list[i].Param;
					if (!bCond)
						MessageTipManager.ShowTips(48008);
					break;
                case EChangeMenPaiConditionType.ECMPCT_BACKPACK:
					bCond = GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() >= list[i].Param;
					if (!bCond)
						MessageTipManager.ShowTips(48009);
					break;
                case EChangeMenPaiConditionType.ECMPCT_FORBIDCHANGESEX:
					// This row is checked only when the change-sex function bit is set and the
					// selected sex differs from the current one. Otherwise bCond keeps its earlier
					// value, which is true here because a false value ends the loop.
					if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpen.EFO_CHANGESEX) && isChangeSex(m_curSelectSex))
					{
                        bCond = GameManager.gameManager.PlayerDataPool.PartnerGuid <= 0;

                    }
					if (!bCond)
						MessageTipManager.ShowTips(34610);
					break;
                default:
                    break;
            }
			if (!bCond)
				break;
        }
		if (!bCond)
			return;
        // With no mesh helper, nothing is sent, but the panel below still closes.
        if (m_Meshctrl != null)
        {
            //发送转门派协议
            CG_ChangeMenPai_Ask msg = new CG_ChangeMenPai_Ask();
            // Integer division clears the last digit of the id. For example, CurId 23 becomes 20.
            msg.MenPai = CurId / 10 * 10;
            msg.Sex = m_curSelectSex;
            msg.ItemGuid = ItemGuid;
            //临时数据
            msg.KneadFaceFinalData = m_Meshctrl.GetDefaultKneadFaceData(msg.MenPai, msg.Sex);
            NetworkSystem.Instance.SendMessage(msg);
            GameManager.gameManager.m_bChangeMeshData = false;

        }
        UIManager.CloseUI((int)EUIType.EUT_ChangeMenPai_Panel);
    }

    /// <summary>
    /// 是否换性别
    /// </summary>
    /// <param name="nTargetSex"></param>
    /// <returns></returns>
    bool isChangeSex(int nTargetSex)
    {
        // A negative value means no sex was selected, so it counts as no change.
        if (nTargetSex<0)
        {
            return false;
        }
        if (GameManager.Instance.PlayerDataPool.AttrData.Sex != nTargetSex)
        {
            return true;
        }
        return false;
    }

    #region data

    //从界面传进来ItemGuid
    void Init(long lGuid)
    {
        // The guid is stored before the lookups, so it is kept even when the item or its data is
        // missing and the list is left as it was.
        ItemGuid = lGuid;
        CItem item = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(lGuid);
        if(item == null)
        {
            return;
        }
        FB_CommonItem itemData = FB_CommonItemProvider.Instance.GetDataById(item.ItemId);
        if (itemData == null)
        {
            return;
        }
        int nLimitMenPai = -1;    //门派限制
        int nLimitSex = -1;   //性别限制
        //目前只有性别物品有使用参数
        if (itemData.UseLogicId == 38 && itemData.UseParam > 0)
        {
            nLimitMenPai = itemData.UseParam;
            if (itemData.UseParamSec > 0)
            {
                nLimitSex = itemData.UseParamSec;
            }
        }
        InitLeftList(nLimitMenPai, nLimitSex);
        // Selects the first grid child so the preview and the conditions appear without a click.
        OnMenPaiUnitBtnClick(MenPaiListTr.GetChild(0).gameObject);
    }
    //nMenPai 门派id nSex 
    void InitLeftList(int nMenPai, int nSex)
    {
        int nIndex = 0;
        int curPlayerMenPai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        int curPlayerSex = GameManager.gameManager.PlayerDataPool.AttrData.Sex;
        int curPlayerNextLevel = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.ChangeJobLevel;
        List<FB_CreatePlayer> list = FB_CreatePlayerProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            // Rows whose ID is greater than MenPai*10 are skipped. With MenPai 2, ID 20 is kept
            // and ID 21 is skipped.
            if (list[i].ID > list[i].MenPai * 10)
            {
                continue;
            }
            // The player's current MenPai and sex pair is never offered.
            if (list[i].MenPai == curPlayerMenPai && list[i].Sex == curPlayerSex)
            {
                continue;
            }
            if (nMenPai > 0 && nMenPai != list[i].MenPai)
            {
                continue;
            }
            if (nSex > 0 && nSex != list[i].Sex)
            {
                continue;
            }
            // The id is the MenPai plus the player's ChangeJobLevel. For example, 20 + 3 gives 23,
            // and entries with no ChangeJobBase row for that id are dropped.
            int nMenPaiId = list[i].MenPai + curPlayerNextLevel;
            int nSexId = list[i].Sex;
            FB_ChangeJobBase data = FB_ChangeJobBaseProvider.Instance.GetDataById(nMenPaiId);
            if (data == null)
            {
                continue;
            }
            GameObject child = null;
            // Existing children are reused in order. The click listener is attached only to newly
            // created clones.
            if (nIndex < MenPaiListTr.childCount)
            {
                child = MenPaiListTr.GetChild(nIndex).gameObject;
            }
            if (child == null)
            {
                child = GameObject.Instantiate(MenPaiUnit, MenPaiListTr);
                UIEventListener.Get(child).onClick = OnMenPaiUnitBtnClick;
            }
            nIndex++;
            child.SetActive(true);
            // OnMenPaiUnitBtnClick parses the id back out of this name.
            child.name = nMenPaiId.ToString();
            Transform trans = child.transform.Find("Icon");
            if (trans != null)
            {
                if (nSexId == (int)ESex.ESEX_MALE)
                {
                    UIManager.SetSprite(trans.GetComponent<UISprite>(), data.ShowIcon);
                }
                else if (nSexId == (int)ESex.ESEX_Female)
                {
                    UIManager.SetSprite(trans.GetComponent<UISprite>(), data.ShowIconFemale);
                }
            }
            trans = child.transform.Find("Name");
            if (trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), data.MenPaiName);
            }
            trans = child.transform.Find("SexIdRoot");
            if (trans != null)
            {
                trans.GetChild(0).name = nSexId.ToString();
            }
        }
        // Hides rows left over from an earlier, longer list so old entries do not show.
        for (int i = nIndex; i < MenPaiListTr.childCount; i++)
        {
            MenPaiListTr.GetChild(i).gameObject.SetActive(false);
        }
        // Lays out the grid again and resets the scroll view so the visible rows stay packed at
        // the top.
        MenPaiList.Reposition();
        ScrollView.ResetPosition();
    }


    void InitRightPanel()
    {
        int nIndex = 0;
        List<FB_ChangeMenPaiCondition> list = FB_ChangeMenPaiConditionProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            // The FORBIDCHANGESEX row is shown only when the change-sex function bit is set and
            // the selected sex differs from the current one, which matches the check in
            // OnChangeBtnClick.
            if (list[i].Type == (int)EChangeMenPaiConditionType.ECMPCT_FORBIDCHANGESEX 
                && (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpen.EFO_CHANGESEX) || !isChangeSex(m_curSelectSex)))
            {
                continue;
            }
            GameObject child = null;
            if (nIndex < ConditionListTr.childCount)
            {
                child = ConditionListTr.GetChild(nIndex).gameObject;
            }
            if (child == null)
            {
                child = GameObject.Instantiate(ConditionUnit, ConditionListTr);
            }
            child.SetActive(true);
            child.name = list[i].ID.ToString();
            // The child is named after the condition id, and ResetCondition fills in its text and
            // its met or unmet markers.
            ResetCondition(child.transform, list[i]);
            nIndex++;
        }
        for (int i = nIndex; i < ConditionListTr.childCount; i++)
        {
            ConditionListTr.GetChild(i).gameObject.SetActive(false);
        }
        ConditionList.Reposition();
    }

    void ResetCondition(Transform trans, FB_ChangeMenPaiCondition data)
    {
        string szContent = "";
        bool bRight = false;
        EChangeMenPaiConditionType type = (EChangeMenPaiConditionType)data.Type;
        switch (type)
        {
            case EChangeMenPaiConditionType.ECMPCT_LEVEL:
                // A positive Param is formatted as a level through string 1672035. Zero or less
                // uses string 1672036 instead, and both are then wrapped by 48001.
                szContent = data.Param > 0 ? StrDictionary.GetClientDictionaryString(1672035, Utils.GetLvlString(data.Param)) : StrDictionary.GetClientDictionaryString(1672036);
                szContent = StrDictionary.GetClientDictionaryString(48001, szContent);
                bRight = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level >= data.Param;
                break;
            case EChangeMenPaiConditionType.ECMPCT_SCENECLASS:
                // If the scene class is not found, the text stays empty and the condition shows as
                // unmet.
                FB_SceneClass sceneClassData = FB_SceneClassProvider.Instance.GetDataById(data.Param);
                if (sceneClassData!=null)
                {
                    szContent = StrDictionary.GetClientDictionaryString(48002, sceneClassData.Name);
                    bRight = GameManager.gameManager.PlayerDataPool.CurSceneClassId == data.Param;
                }
                break;
            case EChangeMenPaiConditionType.ECMPCT_BACKPACK:
                szContent = StrDictionary.GetClientDictionaryString(48003, data.Param);
                bRight = GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() >= data.Param;
                break;
            case EChangeMenPaiConditionType.ECMPCT_FORBIDCHANGESEX:
                szContent = StrDictionary.GetClientDictionaryString(34605, data.Param);
                bRight = GameManager.gameManager.PlayerDataPool.PartnerGuid <= 0||!isChangeSex(CurId / 10 * 10);
                break;
            default:
                break;
        }
        // Right and Wrong are set to opposite states. A child that is missing is skipped.
        Transform trans1 = trans.Find("Right");
        if (trans1 != null)
        {
            trans1.gameObject.SetActive(bRight);
        }
        trans1 = trans.Find("Wrong");
        if (trans1 != null)
        {
            trans1.gameObject.SetActive(!bRight);
        }
        trans1 = trans.Find("Desc");
        if (trans1 != null)
        {
            UIManager.SetLabel(trans1.GetComponent<UILabel>(), szContent);
        }
    }

    void InitFakeObj(int nId)
    {
        // Loads the preview model under the scene's FakeObjTrans. LoadModelFinish runs when
        // loading completes.
        FakeObj.initFakeObject(nId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, LoadModelFinish);
    }
    void LoadModelFinish(string modelName, GameObject resObj, object param1, object param2, object param3 = null)
    {
        // Keeps the model's MeshControlHelper, which OnChangeBtnClick needs in order to send the
        // request.
        m_Meshctrl = ComponentFactory.Inst.GetComponentInChildren<MeshControlHelper>(resObj, false);
    }
    #endregion

    #region static function
    public static void OnShowUI(bool bSucc, params object[] param)
    {
        // The cast unboxes param[0], so the first argument must be a boxed long. A boxed int would
        // throw InvalidCastException.
        CEventManager.Instance.FireEvent<long>(EEventType.Event_ShowChangeMenPaiUI, (long)param[0]);
    }
    #endregion
}
