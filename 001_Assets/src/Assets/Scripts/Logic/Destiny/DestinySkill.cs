/*
 * Drives one skill slot in a UI. InitSkill sets the icon, the lock sprite and an optional level or
 * count label, and wires the click to OnSkillBtnClick. On click, OnSkillBtnClick plays a sound and
 * opens the shared skill tips at the slot's position in UIRoot space. Awake must have found the
 * Icon sprite before InitSkill runs. The two setters only change how a click is reported: the flag
 * handed to the tips, and whether the position is taken from the Icon child.
 */
using System.Text;
using UnityEngine;
using Shark;
public class DestinySkill : ComponentBase {
    private UISprite spIcon;
    private UISprite spLock;
    private UILabel levelLabel;

    private int skillIndex;
    private int curSelectId;
    /// <summary>
    /// Passed as the last argument to the tips; InitSkill sets it only when its argument is true,
    /// while SetTipsPosition can set either value.
    /// </summary>
    private bool DestinySkillItem=false;
    /// <summary>
    /// When true, the tips anchor on the Icon child instead of this transform.
    /// </summary>
    private bool PeiYuanSubPosition=false;

    private DestinySkillType skillType;

    public override void Awake()
    {
        spIcon = transform.Find("Icon").GetComponent<UISprite>();
    }

    public void InitSkill(string icon, bool isUnLock, int index, int selectId, DestinySkillType type,bool isDestinySkillItem=false,int unLockLevel=-1,bool isPeiYuanSkillItem=false,int needCount=-1,bool levelLock=false)
    {

        UIManager.SetSkillIcon(spIcon, icon);
        skillIndex = index;
        curSelectId = selectId;
        skillType = type;
        // Only a true argument changes the flag, so passing false keeps an earlier value.
        if (isDestinySkillItem)
        {
            DestinySkillItem = isDestinySkillItem;
            levelLabel = transform.Find("NeedLevelLabel").GetComponent<UILabel>();
            // The level label follows isUnLock, the same flag that shows the lock sprite at the
            // end.
            levelLabel.gameObject.SetActive(isUnLock);
            UIManager.SetLabel(levelLabel, StrDictionary.GetClientDictionaryString(160045, unLockLevel));
        }
        // The layout differs here: the button, lock and count label live under the Icon child,
        // while otherwise they sit on this transform.
        if (isPeiYuanSkillItem)
        {
            
            levelLabel = transform.Find("Icon/CountLabel").GetComponent<UILabel>();
            levelLabel.gameObject.SetActive(levelLock);
            StringBuilder tempSb = MyStrBuilder.Get();
            tempSb.Append("NC_SkillBg_");
            // The background key uses index modulo 1000, e.g. index 2005 gives NC_SkillBg_5.
            tempSb.Append(index % 1000);
            string bgKey = tempSb.ToString();
            MyStrBuilder.Recycle(tempSb);

            UIManager.SetSprite(transform.Find("Icon/Bg").GetComponent<UISprite>(), bgKey);
            UIManager.SetLabel(levelLabel, StrDictionary.GetClientDictionaryString(160046, needCount.ToString()));
            // Clearing before adding keeps repeated InitSkill calls from stacking duplicate click
            // handlers.
            transform.Find("Icon").GetComponent<UIButton>().onClick.Clear();
            transform.Find("Icon").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnSkillBtnClick));
            spLock = transform.Find("Icon/Lock").GetComponent<UISprite>(); ;
        }
        else
        {
            transform.GetComponent<UIButton>().onClick.Clear();
            transform.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnSkillBtnClick));
            spLock = transform.Find("Lock").GetComponent<UISprite>(); ;
        }
        // spLock is looked up in both branches, so the matching Lock child must exist or this line
        // hits a null reference.
        spLock.gameObject.SetActive(isUnLock);
    }


    public void SetTipsPosition(bool b)
    {
        DestinySkillItem = b;
    }
    public void SetPeiYuanPosition(bool b)
    {
        PeiYuanSubPosition = b;
    }
    public void SetSkillDesc(string desc)
    {
        UIManager.SetLabel(transform.Find("NameLabel").GetComponent<UILabel>(), desc);
    }
    public void OnSkillBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        Vector3 pos;
        if (PeiYuanSubPosition)
            pos = UIRoot.list[0].transform.InverseTransformPoint(transform.Find("Icon").position);
        else
        pos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
        Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.DestinyNatalChart, pos, skillIndex, curSelectId, (int)skillType, DestinySkillItem);
    }
}
