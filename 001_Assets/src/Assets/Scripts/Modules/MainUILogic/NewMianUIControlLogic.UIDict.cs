/*
 * Fills, as the class is constructed, the table that maps main UI panel ids to their loader
 * methods.
 */
using System;
using System.Collections.Generic;

public partial class NewMianUIControlLogic
{
	/// <summary>主界面按需加载的面板：编号 → PanelLoaders 里的加载函数（LoadUIById 查它）</summary>
	public NewMianUIControlLogic()
	{
		// All thirteen entries are bound to this one PanelLoaders instance, so any state it keeps
		// is shared between them.
		PanelLoaders p = new PanelLoaders();
		// Each id may appear once: a repeated key here makes the constructor throw
		// ArgumentException.
		mUIDict = new Dictionary<int, Action<LoadCallBack>>
		{
			{ 203, p.LoadTargetPlayer }, { 219, p.LoadTargetBoss }, { 851, p.LoadTargetOfflineCompetition }, { 356, p.LoadTargetLadder },
			{ 206, p.LoadPlayerInfoBoard }, { 207, p.LoadMiniMap }, { 191, p.LoadCollectItemIcon }, { 193, p.LoadEventQueue },
			{ 196, p.LoadProgressBar }, { 307, p.LoadMissionBottomDesc }, { 339, p.LoadStoryPaoPao }, { 475, p.LoadPassiveSkillPanel },
			{ 453, p.LoadKuaFuActivityUI },
		};
	}
}
