/*
 * Plays the end-of-class-change effect, then sends the player back to login. Firing
 * Event_OnChangeMenPai through the static OnShowUI makes OnChangeEnd queue a load of the portrait
 * texture. When the load finishes, OnLoadTexture fits the texture and shows the effect. Two
 * seconds later the effect is hidden and an OK box opens. Either of its callbacks clears cached UI
 * and calls GameManager.BackToLogin after a 0.3 second delay.
 */
using UnityEngine;
using Shark;
using System.Collections;
using Games;

public class ChangeMenPaiEndUILogic : ComponentBase
{
    private GameObject ChangeEndEffectPrefab;
    private Transform EffectParent;
    private GameObject ChangeEndEffect;
    UITexture MenPaiTexture = null;
    public override void Awake()
    {
        InitAttr();
        // InitAttr has to run first, because Instantiate needs both the prefab and the parent that
        // it reads from the attribute list.
        ChangeEndEffect = Instantiate(ChangeEndEffectPrefab, EffectParent) as GameObject;
        MenPaiTexture = ChangeEndEffect.transform.Find("layer02_RoleTexture/RoleTexture").GetComponent<UITexture>();
        OnEnable();
    }

    private void InitAttr()
    {
        AttributeList attrList = GetAttrList();
        ChangeEndEffectPrefab = attrList.m_lstGameObj[0];
        EffectParent = attrList.m_lstGameObj[1].transform;
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_OnChangeMenPai, OnChangeEnd);
    }
    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_OnChangeMenPai, OnChangeEnd);
    }

    void OnChangeEnd(int nMenPai,int sex)
    {
        // Female roles use the next texture index. For example, nMenPai 4 with sex Female loads
        // "Texture/ZhuanZhi/zhuanzhi_5", while a male role with the same value loads "zhuanzhi_4".
        int MenPai = nMenPai;
        if (sex == (int)ESex.Female)
        {
            MenPai++;
        }
        GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/ZhuanZhi/zhuanzhi_" + MenPai, MenPaiTexture, OnLoadTexture));
    }

    void OnLoadTexture()
    {
        MenPaiTexture.MakePixelPerfect();
        EffectParent.gameObject.SetActive(true);
        StartCoroutineManager.inst.StartCoroutine(Reconnect());
    }

    IEnumerator Reconnect()
    {
        yield return new WaitForSeconds(2);
        // The coroutine runs on StartCoroutineManager and not on this component, so the effect
        // parent may already be destroyed when the wait ends. Unity's bool conversion returns
        // false in that case.
        if (EffectParent)
        {
            EffectParent.gameObject.SetActive(false);
        }
        // The OK callback and the last callback passed here both lead to ReconnectServer.
        MessageBoxLogic.OpenOKBox(
             StrDictionary.GetClientDictionaryString(48006),
             null,
             () => { ReconnectServer(); },
             NGUIText.Alignment.Left,
             null,
             10.0f,
             () => { ReconnectServer(); });
    }

    private void ReconnectServer()
    {
        UIManager.ClearAllCacheUI();
        AddAndProcessCoroutine(BackToLogin());
    }

    IEnumerator BackToLogin()
    {
        yield return new WaitForSeconds(0.3f);
        GameManager.Instance.BackToLogin();

    }
    public static void OnShowUI(bool bSucc, object[] param)
    {
        // param must hold at least two boxed ints, the class value and the sex, or the unboxing
        // casts throw.
        CEventManager.Instance.FireEvent(EEventType.Event_OnChangeMenPai, (int)param[0], (int)param[1]);
    }
}
