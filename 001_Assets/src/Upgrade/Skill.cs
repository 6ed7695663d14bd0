/*
 * Sets up one skill slot: Awake caches child widgets by name and hooks the click, an Init method
 * fills icon, lock, description and level number, and a click opens a skill tip.
 */
using Shark;
using UnityEngine;

public class Skill : ComponentBase
{
	private UISprite spIcon;

	private UISprite spLock;

	private UILabel desc;

	private GameObject Numbg;

	private UILabel NumLabel;

	public override void Awake()
	{
		// Children must be named Icon, Lock, Desc and NumBg, with NumLabel under NumBg.
		spIcon = transform.Find("Icon").GetComponent<UISprite>();
		spLock = transform.Find("Lock").GetComponent<UISprite>();
		desc = transform.Find("Desc").GetComponent<UILabel>();
		Numbg = transform.Find("NumBg").gameObject;
		NumLabel = Numbg.transform.Find("NumLabel").GetComponent<UILabel>();
		transform.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnSkillBtnClick));
	}

	public void InitAttrSkill(string icon, bool isUnLock, int vSkillLevel, bool showDesc = false, int unLockLevel = -1)
	{
		UIManager.SetSkillIcon(spIcon, icon);
		spLock.gameObject.SetActive(isUnLock);
		desc.gameObject.SetActive(showDesc);
		if (showDesc)
		{
			UIManager.SetLabel(desc, StrDictionary.GetClientDictionaryString(1672061, unLockLevel));
		}
		Numbg.gameObject.SetActive(true);
		UIManager.SetLabel(NumLabel, vSkillLevel.ToString());
	}

	public void InitLevelUpSkill(string icon, int unlockLevel, int currentLevel, int vSkillLevel, bool isShowDesc = true)
	{
		UIManager.SetSkillIcon(spIcon, icon);
		// With unlockLevel 30, currentLevel 25 shows the lock and currentLevel 30 hides it.
		spLock.gameObject.SetActive(unlockLevel > currentLevel);
		if (isShowDesc)
		{
			desc.gameObject.SetActive(unlockLevel > currentLevel);
		}
		else
		{
			desc.gameObject.SetActive(isShowDesc);
		}
		// Text is set even when the label stays hidden.
		UIManager.SetLabel(desc, StrDictionary.GetClientDictionaryString(1672061, unlockLevel));
		Numbg.gameObject.SetActive(true);
		UIManager.SetLabel(NumLabel, vSkillLevel.ToString());
	}

	public void OnSkillBtnClick()
	{
		int result = 0;
		// The GameObject's name is the skill id; a non-numeric name makes the click do nothing,
		// sound included.
		if (int.TryParse(base.gameObject.name, out result))
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConstant.PublicSoundConfigID.OpenWindow);
			// Converts the slot's world position into the first UIRoot's local space for placing
			// the tip.
			Vector3 topPos = UIRoot.list[0].transform.InverseTransformPoint(base.transform.position);
			Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.StarSoulTip, topPos, result);
		}
	}
}
