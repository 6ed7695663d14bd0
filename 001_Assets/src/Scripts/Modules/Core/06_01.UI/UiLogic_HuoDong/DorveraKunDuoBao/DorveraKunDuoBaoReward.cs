/*
 * Drives one reward slot: a single item icon, a "has got" marker and a short one-shot effect, all
 * found as children of the object passed to the constructor.
 */
using Games.Item;
using System.Collections;
using UnityEngine;
public class DorveraKunDuoBaoReward : ComponentBase
{

    private GameObject hasGot;
    private UIItemCtrl itemCtrl;
    private int m_BitNum = -1;
    private GameObject effect;

    private string effectName = "WSUIeffect/WS_UI_QKDB_01";

    public DorveraKunDuoBaoReward(GameObject obj)
    {
        this.hasGot = obj.transform.Find("HasGot").gameObject;
        this.itemCtrl = base.CheckAndAddComp<UIItemCtrl>(obj.transform.Find("SquareItemBig").gameObject, true, null);
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(11400);

        this.effect = obj.transform.Find("Effect").gameObject;



    }

    /// <summary>
    /// Builds a display-only item from the id and count, sets the got marker and creates the named
    /// effect under the Effect child.
    /// </summary>
    public void Init(int itemId, int itemCount, bool state)
    {
        CItem item = new CItem();
        item.ItemId = itemId;
        item.ItemCount = itemCount;
        this.itemCtrl.ChangeItem(item, m_BitNum);
        this.itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        this.UpdateState(state);

        EffectManager.Instance.CreateEffect(effectName, effect, 0, effectName, -1, null, false);

    }

    public void UpdateState(bool state)
    {
        this.hasGot.SetActive(state);
    }
    public void SetEffectState(bool state)
    {

        // Deactivating first restarts the effect even if it is already showing.
        effect.SetActive(false);
        if (state)
        {
            effect.SetActive(true);

            AddAndProcessCoroutine(StopEffect());
        }
    }
    /// <summary>
    /// Hides the effect 1.6 seconds later. The Unity truthiness check skips a destroyed object.
    /// </summary>
    IEnumerator StopEffect()
    {
        yield return new WaitForSeconds(1.6f);
        if (effect)
        {
            effect.SetActive(false);
        }
    }

}
