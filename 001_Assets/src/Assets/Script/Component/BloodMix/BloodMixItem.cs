/*
 * Drives one node of the bloodline selector. It binds its child objects lazily, reports clicks as
 * a 1-based index through the event manager, and exposes setters that the panel calls to toggle
 * lock, selection, activation tint and looping effects. Every setter first calls Awake, which
 * binds only once, so setters work even when they run before Unity's own Awake.
 */
using System.Text;
using UnityEngine;
using Games.GlobeDefine;
using Shark;
public class BloodMixItem : ComponentBase
{
    private GameObject select;
    private GameObject _sprite;
    private GameObject eff;
    private GameObject actEff;
    private GameObject _lock;
    private GameObject noLock;
    private UILabel _name;

    private UILabel lockLabel, unlockLabel;
    /// <summary>
    /// 1-based position among siblings, computed in Awake. It is both the click event payload and
    /// the index into color.
    /// </summary>
    private int index;

    // Use this for initialization
    public override void Awake()
    {
        // select doubles as the "already bound" flag, so repeated calls from the setters return
        // here.
        if (select != null)
            return;

        select = transform.Find("Select").gameObject;
        _sprite = transform.Find("Sprite").gameObject;
        eff = transform.Find("GameObject").gameObject;
        actEff = transform.Find("GameObject2").gameObject;
        _lock = transform.Find("LevelLimit/Sprite").gameObject;
        noLock = transform.Find("LevelLimit/Label").gameObject;
        _name = transform.Find("Label").GetComponent<UILabel>();
        lockLabel = transform.Find("LevelLimit/Sprite/Label").GetComponent<UILabel>();
        unlockLabel = transform.Find("LevelLimit/Label").GetComponent<UILabel>();

        // Example: the third child has sibling index 2, so index becomes 3, which matches the
        // bloodline ID the panel reaches as m_MixItemList[id - 1].
        index = transform.GetSiblingIndex() + 1;

        eff.SetActive(false);
        actEff.SetActive(false);

        _sprite.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickItem));
    }

    public void OnClickItem()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // The payload is index. The panel handles this event in SetSelectIndex and makes that
        // value the selected bloodline ID.
        CEventManager.Instance.FireEvent(EEventType.Event_BloodMisOnClick, index);
    }

    public void SetLock(bool IsLock)
    {
        Awake();
        _lock.SetActive(IsLock);
        noLock.SetActive(!IsLock);
    }

    public void SetUnlockEffect(bool b)
    {
        Awake();
        // The effect is created only on the first call while the holder is empty; later calls only
        // toggle visibility.
        if (eff.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_ui_xuemai_05", eff, 0, "BG_UI_xuemai_01");
        }
        eff.SetActive(b);
    }

    public void SetActEff(bool isAct)
    {
        Awake();
        if (actEff.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_ui_xuemai_02", actEff, 0, "BG_UI_xuemai_01");
        }
        actEff.SetActive(isAct);
    }

    /// <summary>
    /// Indexed by index, which runs from 1 upward from the sibling position, so entry 0 is not
    /// reached through that path.
    /// </summary>
    private static readonly int[] color = { 7, 7, 7, 8, 8, 8, 8, 9 };
    public void SetIsActivity(bool IsAct)
    {
        Awake();
        if (IsAct)
        {
            if (_sprite.transform.childCount == 0)
            {
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append("WSUIeffect/WS_ui_xuemai_0");
                // Example: index 4 gives color[4] = 8 and the effect name "WS_ui_xuemai_08".
                sb.Append(color[index]);
                string effName = sb.ToString();
                MyStrBuilder.Recycle(sb);

                EffectManager.Instance.CreateEffect(effName, _sprite, 0, "BG_UI_xuemai_01");
            }
            _sprite.GetComponent<UISprite>().color = Color.white;
        }
        else
        {
            // Inactive items keep any effect already created under the sprite but are tinted
            // black.
            _sprite.GetComponent<UISprite>().color = Color.black;
        }
    }

    public void SetSelect(bool IsSelect)
    {
        Awake();
        if (select.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_ui_xuemai_06", select, 0, "BG_UI_xuemai_01");
        }
        select.SetActive(IsSelect);
    }

    public void SetConditionInfo(FB_BloodMix vMix)
    {
        Awake();
        if (vMix != null)
        {
            _name.text = vMix.Name;

            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("Lv.");
            // Condition value 0 is the required level, which the panel also uses for its lock and
            // bottom checks. Both labels get the same text, for example "Lv.30".
            sb.Append(vMix.GetLevelUpConditionValueList(0));
            string tex = sb.ToString();
            MyStrBuilder.Recycle(sb);

            lockLabel.text = tex;
            unlockLabel.text = tex;
        }
    }
}
