/*
 * One skill icon cell that can be filled in two ways and opens a skill tip when clicked. The first
 * InitSkill shows a lock and unlock-level text based on two levels. The second shows a skill icon
 * with a name and a number and stores the id passed on to the tip. A click reads the cell's index
 * from its GameObject name. IsShowSkillTips stays true from a click until
 * Event_StarSoulCloseJiBanSkillTips clears it.
 */
using UnityEngine;
using Games.GlobeDefine;
using Shark;

/// <summary>
/// 羁绊技组件(问号 和 技能图标)
/// </summary>
public class JiBanSkill : ComponentBase
{
    UISprite spIcon;
    UISprite spLock;
    UILabel desc;
    int CurSelectID;
    UILabel nameLabel;
    GameObject Numbg;
    UILabel NumLabel;

    /// <summary>
    /// 技能描述是否显示
    /// </summary>
    public bool IsShowSkillTips;

    /// <summary>
    /// The child nodes Icon, Lock, Desc, Name and NumBg with NumLabel must exist, and the root must
    /// carry a UIButton.
    /// </summary>
    public override void Awake()
    {
        spIcon = transform.Find("Icon").GetComponent<UISprite>();
        spLock = transform.Find("Lock").GetComponent<UISprite>();
        desc = transform.Find("Desc").GetComponent<UILabel>();
        nameLabel = transform.Find("Name").GetComponent<UILabel>();
        Numbg = transform.Find("NumBg").gameObject;
        NumLabel = Numbg.transform.Find("NumLabel").GetComponent<UILabel>();
        transform.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnSkillBtnClick));
        OnEnable();
    }


    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_StarSoulCloseJiBanSkillTips, SetSkillTipsState);
    }

    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_StarSoulCloseJiBanSkillTips, SetSkillTipsState);
    }

    void SetSkillTipsState()
    {
        IsShowSkillTips = false;
    }



    /// <summary>
    /// 获取设置羁绊技能
    /// </summary>
    /// <param name="icon"></param>
    /// <param name="unlockLevel"></param>
    /// <param name="currentLevel"></param>
    /// <param name="isShowDesc"></param>
    public void InitSkill(string icon, int unlockLevel, int currentLevel, bool isShowDesc = true)
    {
        UIManager.SetSprite(spIcon, icon);
        // The lock shows while unlockLevel is above currentLevel. With 5 and 3 it shows, and with
        // 5 and 5 it is hidden.
        spLock.gameObject.SetActive(unlockLevel > currentLevel);
        // With isShowDesc true, the text follows the lock state. With false, it is always hidden.
        if (isShowDesc)
        {
            desc.gameObject.SetActive(unlockLevel > currentLevel);
        }
        else
        {
            desc.gameObject.SetActive(isShowDesc);
        }
        // The unlock text is written even when the label is hidden, so it is ready if a later call
        // shows it.
        UIManager.SetLabel(desc, StrDictionary.GetClientDictionaryString("#{1672061}", unlockLevel));
    }

    /// <summary>
    ///  //内联技能
    /// </summary>
    /// <param name="icon"></param>
    /// <param name="isUnLock"></param>
    /// <param name="curSelectId"></param>
    /// <param name="name"></param>
    /// <param name="Level"></param>
    public void InitSkill(string icon, bool isUnLock, int curSelectId, string name, int Level)
    {
        UIManager.SetSkillIcon(spIcon, icon, 0);
        // Lock visibility equals the isUnLock argument as passed.
        spLock.gameObject.SetActive(isUnLock);
        desc.gameObject.SetActive(false);
        nameLabel.gameObject.SetActive(true);
        Numbg.gameObject.SetActive(true);
        CurSelectID = curSelectId;
        UIManager.SetLabel(nameLabel, name);
        UIManager.SetLabel(NumLabel, Level.ToString());
    }

    /// <summary>
    /// 技能图标点击事件
    /// </summary>
    public void OnSkillBtnClick()
    {
        int index = 0;
        // If the name is not an integer, the click does nothing: no sound and no tip.
        if (int.TryParse(gameObject.name, out index))
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
           
            // The cell's world position is converted into the local space of the first UIRoot
            // before it is passed as the tip location.
            var trueLocation = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
            IsShowSkillTips = true;
            Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.StarSoulJiBan, trueLocation, index, CurSelectID);
        }
    }

}
