// SceneTemplateTable: the scene template ids and types that the target head (TargetInfoBoardLogic_Other) names.
// No value is fixed by the code: the members stand in order after an invalid 0.
namespace ProtoTable
{
	public static class SceneTemplateTable
	{
		public enum eSceneClassID
		{
			Invalid = 0,
			PiDao = 1,
		}

		public enum eSceneType
		{
			Invalid = 0,
			SCENE_TYPE_QINFULUANSHIJIE = 1,
		}
	}
}
