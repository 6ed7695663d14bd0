/*
 * Shows a prompt that compares the player's attack, defence and combat power with a requirement
 * record before entering a copy scene. The static OnOpenUI fires Event_ShowAttributeLessUI with a
 * type, a target id and a record id. InitPanel, registered while the panel is enabled, stores
 * these values and fills the labels. Each value is coloured by whether the player exceeds the
 * requirement. The enter button sends a request for the Artifact type and then closes the UI.
 */
using Shark;
using Games.GlobeDefine;
using UnityEngine;

public class TipEnterCopySceneUILogic : ComponentBase
{
    private UILabel Desc;
    private UILabel AttackLabel;
    private UILabel DefenceLabel;
    private UILabel CombatPowerLabel;

    private GameDefine_Globe.AttrLessCopySceneType Type;
    private int TargetId;
    private int Id;

    private AttributeList list;

    #region Mono
    public override void Awake()
    {
        InitAttr();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GameDefine_Globe.AttrLessCopySceneType, int, int>(EEventType.Event_ShowAttributeLessUI, InitPanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GameDefine_Globe.AttrLessCopySceneType, int, int>(EEventType.Event_ShowAttributeLessUI, InitPanel);
    }
    #endregion

    public void OnCloseBtnClick()
    {
        UIManager.CloseUI(249);
    }

    public void OnEnterCopySceneBtnClick()
    {
        // Only the Artifact type sends a request; any other type just closes the UI.
        switch (Type)
        {
            case GameDefine_Globe.AttrLessCopySceneType.Artifact:
                {
                    CG_RequestArtifactCopyScene request = new CG_RequestArtifactCopyScene();
                    request.ArtifactId = TargetId;
                    NetworkSystem.Instance.SendMessage(request);
                }
                break;
        }

        OnCloseBtnClick();
    }

    #region Init
    
    /// <summary>
    /// The null check on list means bindings and button handlers are attached only once, even if
    /// this is called again.
    /// </summary>
    private void InitAttr()
    {
        if (list != null)
            return;

        list = GetAttrList();
        Desc = list.m_lstLabel[0];
        AttackLabel = list.m_lstLabel[1];
        DefenceLabel = list.m_lstLabel[2];
        CombatPowerLabel = list.m_lstLabel[3];

        list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        list.m_lstUIButton[1].onClick.Add(new EventDelegate(OnEnterCopySceneBtnClick));
    }

    private void InitPanel(GameDefine_Globe.AttrLessCopySceneType nType, int nTargetId, int nId)
    {
        Type = nType;
        TargetId = nTargetId;
        Id = nId;

        // A missing record leaves the labels unchanged, but the stored type and target still drive
        // the enter button.
        FB_AttributeLess dataById = FB_AttributeLessProvider.Instance.GetDataById(nId);
        if (dataById == null)
            return;

        UIManager.SetLabel(Desc, StrDictionary.GetClientDictionaryString(50401));

        RoleAttrData pRoleInfo = GameManager.gameManager.PlayerDataPool.AttrData;
        int nAttack = pRoleInfo.PAttack;
        int nDefence = pRoleInfo.PMDefence;
        long nPower = pRoleInfo.CombatValue;
        //分职业物攻防法攻防显示
        FB_OccupationBase OccupationBase = FB_OccupationBaseProvider.Instance.GetDataById(pRoleInfo.MenPai);
        if (null != OccupationBase)
        {
            FB_RoleBaseAttr RoleBaseAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(OccupationBase.RoleBaseId);
            // When the occupation's base attributes have AttackType 1, MAttack replaces PAttack in
            // the comparison; defence always uses PMDefence.
            if (null != RoleBaseAttr && RoleBaseAttr.AttackType == 1)
            {
                nAttack = pRoleInfo.MAttack;
            }
        }

        // The player must strictly exceed each requirement to get colour 0; equal or lower values
        // get colour 5.
        SetLabelColor(AttackLabel, (nAttack > dataById.Attack));
        SetValueLabel(AttackLabel.transform.GetChild(0).GetComponent<UILabel>(), dataById.Attack, (nAttack > dataById.Attack));
        SetLabelColor(DefenceLabel, (nDefence > dataById.Defence));
        SetValueLabel(DefenceLabel.transform.GetChild(0).GetComponent<UILabel>(), dataById.Defence, (nDefence > dataById.Defence));
        SetLabelColor(CombatPowerLabel, (nPower > dataById.CombatPower));
        SetValueLabel(CombatPowerLabel.transform.GetChild(0).GetComponent<UILabel>(), dataById.CombatPower, (nPower > dataById.CombatPower));
    }

    private void SetLabelColor(UILabel label, bool bEnough)
    {
        // StripSymbols removes earlier colour markup from the label, so repeated calls do not nest
        // colour tags.
        string strTitle = ChatTool.SetTextColor((bEnough) ? ColorManager.ItemQualityColor[0] : ColorManager.ItemQualityColor[5], NGUIText.StripSymbols(label.text));
        UIManager.SetLabel(label, strTitle);
    }

    private void SetValueLabel(UILabel label, int nValue, bool bEnough)
    {
        string strTitle = ChatTool.SetTextColor((bEnough) ? ColorManager.ItemQualityColor[0] : ColorManager.ItemQualityColor[5], nValue.ToString());
        UIManager.SetLabel(label, strTitle);
    }
    #endregion

    #region Static

    /// <summary>
    /// param must hold the type, the target id and the record id in that order; the casts unbox, so
    /// values of any other type throw here.
    /// </summary>
    public static void OnOpenUI(bool bSucc, object[] param)
    {
        CEventManager.Instance.FireEvent<GameDefine_Globe.AttrLessCopySceneType, int, int>(
            EEventType.Event_ShowAttributeLessUI,
            (GameDefine_Globe.AttrLessCopySceneType)param[0],
            (int)param[1],
            (int)param[2],
            null);
    }
    #endregion
}
