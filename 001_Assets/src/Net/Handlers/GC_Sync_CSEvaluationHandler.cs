/*
 * Stores the copy-scene evaluation from the server, and stores the stage type only when the
 * message asks for a stage update.
 */
using System.Collections.Generic;
using Shark;

// 副本: 评价同步
public class GC_Sync_CSEvaluationHandler
{
	public static void Execute(object msg)
	{
		GC_Sync_CSEvaluation vMsg = msg as GC_Sync_CSEvaluation;
		if (vMsg == null)
		{
			return;
		}
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		pool.CopySceneEvaluetion = vMsg.Evaluation;
		if (vMsg.IsUpdateCopySceneStage)
		{
			pool.CopySceneStage = vMsg.Type;
		}
	}
}
