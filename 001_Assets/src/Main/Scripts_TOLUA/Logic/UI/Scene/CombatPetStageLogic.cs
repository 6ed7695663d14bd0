/*
 * Fills a combat pet copy scene's stage labels from the scene row whose CombatPetBaseId matches
 * the current base row. This happens on Awake and on each enable.
 */
using System.Collections.Generic;
using Shark;

public class CombatPetStageLogic : ComponentBase
{
	public override void Awake()
	{
		List<UILabel> lstLabel = base.GetAttrList().m_lstLabel;
		this.m_ExpNum = lstLabel[0];
		this.m_MonNum = lstLabel[1];
		this.m_Stage = lstLabel[2];
		this.m_DicInfo = lstLabel[3];
		this.m_CsInfo = lstLabel[4];
		// Awake calls OnEnable, so the labels are filled as soon as they are bound.
		this.OnEnable();
	}

	public override void OnEnable()
	{
		this.InitName();
	}

	public void InitName()
	{
		FB_CombatPetBase dataById = FB_CombatPetBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.m_combatPetData.CurrentCopySceneBaseId);
		if (dataById == null)
		{
			return;
		}
		FB_CombatPetScene fb_CombatPetScene = null;
		List<FB_CombatPetScene> listData = FB_CombatPetSceneProvider.Instance.ListData;
		// A linear scan where the first matching row wins.
		for (int i = 0; i < listData.Count; i++)
		{
			if (listData[i].CombatPetBaseId == dataById.ID)
			{
				fb_CombatPetScene = listData[i];
				break;
			}
		}
		if (fb_CombatPetScene == null)
		{
			return;
		}
		int stage = GameManager.gameManager.PlayerDataPool.CopySceneStage;
		// Stages above 2 read entry 2 of the row, so stage 5 shows the same text as stage 2.
		if (stage > 2)
		{
			stage = 2;
		}
		this.m_Stage.text = fb_CombatPetScene.GetSceneDescList(stage);
		this.m_DicInfo.text = fb_CombatPetScene.GetSceneInfoList(stage);
		this.m_CsInfo.text = fb_CombatPetScene.StageName;
	}

	public UILabel m_ExpNum;

	public UILabel m_MonNum;

	public UILabel m_Stage;

	public UILabel m_DicInfo;

	public UILabel m_CsInfo;

	public const int n_TotalStage = 6;
}
