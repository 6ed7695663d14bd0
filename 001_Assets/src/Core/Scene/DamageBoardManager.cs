/*
 * Keeps the floating texts currently shown, each with an expiry time. ShowDamageBoard adds one,
 * Update drops the expired ones and Clear empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景里的飘字（ActiveScene.DamageBoardManager）：伤害数字、技能名等按类型在某个位置飘一会儿；
/// 记下正在显示的飘字，每帧（ActiveScene.Update）去掉过期的。这里不画字，只保留飘字的内容与位置。
/// </summary>
public class DamageBoardManager
{
	// 飘字显示的时长（秒）
	private const float BoardLifeTime = 1.5f;

	public class DamageBoard
	{
		public int Type;
		public string Text;
		public Vector3 Position;
		public bool IsPlayer;
		public float EndTime;
	}

	private List<DamageBoard> m_Boards = new List<DamageBoard>();
	public List<DamageBoard> Boards
	{
		get { return m_Boards; }
	}

	// bIsPlayer：飘在主角（或主角的宠物）身上
	public void ShowDamageBoard(int nType, string strText, Vector3 pos, bool bIsPlayer = false)
	{
		DamageBoard board = new DamageBoard();
		board.Type = nType;
		board.Text = strText;
		board.Position = pos;
		board.IsPlayer = bIsPlayer;
		// Expiry uses scaled game time: a board shown at Time.time 10.0 ends at 11.5.
		board.EndTime = Time.time + BoardLifeTime;
		m_Boards.Add(board);
	}

	public void Update()
	{
		float now = Time.time;
		// A board is removed on the first Update at or after its EndTime, so it lives at least 1.5
		// s and up to one frame more.
		m_Boards.RemoveAll(board => board.EndTime <= now);
	}

	public void Clear()
	{
		m_Boards.Clear();
	}
}
