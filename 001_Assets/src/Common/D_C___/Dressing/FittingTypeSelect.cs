/*
 * Builds the row of fitting type tabs under the "TopBtns" child and marks as selected each tab
 * whose type matches the chosen one. Awake attaches a FittingTypeItem to every child. Init then
 * reads each child's function id from its "FunctionId" label, hides tabs whose function row is
 * missing or not open for the player, wires clicks, and selects FittingManager's current type. A
 * click updates the highlight, hands the type to FittingMainLogic and resets the fitting camera.
 * Init relies on Awake having already cached m_TypeGroupTr.
 */
using Shark;
using UnityEngine;

public class FittingTypeSelect : ComponentBase
{
    private GameObject m_TypeGroup;
    private Transform m_TypeGroupTr;
    private FittingMainLogic m_FiitingMainLogic;

    public override void Awake()
    {
        m_TypeGroup = transform.Find("TopBtns").gameObject;
        m_TypeGroupTr = m_TypeGroup.transform;
        for (int i = 0; i < m_TypeGroupTr.childCount; ++i)
        {
            GameObject item = m_TypeGroupTr.GetChild(i).gameObject;
            CheckAndAddComp<FittingTypeItem>(item);
        }
    }

    public void Init(FittingMainLogic vFittingMainLogic)
    {
        m_TypeGroup = transform.Find("TopBtns").gameObject;
        m_FiitingMainLogic = vFittingMainLogic;
        // The opened-function flags are read once, and each tab is checked against them using the
        // function row's ID.
        byte[] functionIds = GameManager.gameManager.PlayerDataPool.FunctionOpen;
        for (int i = 0; i < m_TypeGroupTr.childCount; ++i)
        {
            GameObject item = m_TypeGroupTr.GetChild(i).gameObject;
            // Convert.ToInt32 throws when the label text is not a whole number, so every child
            // needs a numeric "FunctionId" label.
            int funcId = System.Convert.ToInt32(item.transform.Find("FunctionId").GetComponent<UILabel>().text);
            FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById(funcId);
            if (null == functionBase)
            {
                item.SetActive(false);
                continue;
            }
            else if (!BitOperator.GetBitFlag(functionIds, functionBase.ID))
            {
                // A tab for a closed function is hidden and skips Init and click wiring, so it
                // never reaches OnTypeItemSelect.
                if (item.activeSelf)
                    item.SetActive(false);
                continue;
            }
            else
            {
                item.SetActive(true);
            }
            FittingTypeItem typeItem = ComponentFactory.Inst.GetComponent<FittingTypeItem>(item);
            // The index is the child position counting hidden siblings, so visible tabs can have
            // gaps in their indices.
            typeItem.Init(i);
            UIEventListener.Get(typeItem.gameObject).onClick = OnTypeItemSelect;
        }

        SetTypeSelect(Singleton<FittingManager>.Instance.CurrentFittingType);
    }

    private void OnTypeItemSelect(GameObject go)
    {
        FittingTypeItem fittingTypeItem = ComponentFactory.Inst.GetComponent<FittingTypeItem>(go);
        if (fittingTypeItem != null)
        {
            // Cleared before OnTypeSelectClick runs, so the main logic sees it false while
            // handling the new type.
            Singleton<FittingManager>.Instance.bChangeEffect = false;
            SetTypeSelect(fittingTypeItem.m_eFittingType);
            m_FiitingMainLogic.OnTypeSelectClick(fittingTypeItem.m_eFittingType);
            Singleton<FittingManager>.Instance.SetFittingCamera(-1);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        }

    }

    private void SetTypeSelect(EFittingType eFittingType)
    {
        // Walks every child, hidden ones included, selecting those whose m_eFittingType equals the
        // requested type and deselecting the rest.
        for (int i = 0; i < m_TypeGroupTr.childCount; i++)
        {
            Transform itemTrans = m_TypeGroupTr.GetChild(i);
            FittingTypeItem fittingTypeItem = ComponentFactory.Inst.GetComponent<FittingTypeItem>(itemTrans.gameObject);
            if (fittingTypeItem != null)
                fittingTypeItem.SetItemSelect(fittingTypeItem.m_eFittingType == eFittingType);
        }
    }
}
