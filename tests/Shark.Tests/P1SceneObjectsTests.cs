using Games.LogicObj;
using UnityEngine;
using Xunit;

// The players around the role, as the server sends them: the one sent on entering (GC_CREATE_PLAYER) stands in
// ObjManager under his server id with his head board; GC_MOVE sets him walking, GC_STOP puts him where the server says, GC_DELETE_OBJ
// takes him away.
[Collection("network")]
public class P1SceneObjectsTests
{
	[Fact]
	public void AnotherPlayerAppearsMovesStopsAndLeaves()
	{
		World.Enter();
		ObjManager objs = ObjManager.Instance;
		try
		{
			Obj_OtherPlayer other = objs.FindObjCharacterInScene(2) as Obj_OtherPlayer;
			Assert.NotNull(other);
			Assert.Equal("Mobai", other.BaseAttr.RoleName);
			// his head board (PlayerHeadInfo) shows his name
			Assert.Contains("Mobai", World.Label(other.gameObject, "PlayerHeadInfo/Info/Name"));

			World.Send("GC_MOVE {\"serverid\":2,\"posx\":20.0,\"posz\":25.0,\"curx\":12.0,\"curz\":22.0}");
			Assert.True(World.RunUntil(() => other.IsMoving));
			World.Send("GC_STOP {\"serverid\":2,\"posx\":15.0,\"posz\":23.0}");
			Assert.True(World.RunUntil(() => !other.IsMoving));
			Assert.Equal(15f, other.Position.x, 1);
			Assert.Equal(23f, other.Position.z, 1);
			// the server's GC_MonsterPlayAnima plays an action (FB_Animation) on him
			World.Send("GC_MonsterPlayAnima {\"ObjId\":2,\"AnimaId\":1001}");
			Assert.True(World.RunUntil(() => other.AnimLogic.CurAnimId == 1001));
			// GC_PlayEffect queues its effects for the JiLing tree (JiLingData.PlayList)
			World.Send("GC_PlayEffect {\"TabId\":[7]}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.JiLingData.PlayList.Contains(7)));
			GameManager.gameManager.PlayerDataPool.JiLingData.PlayList.Remove(7);

			World.Send("GC_DELETE_OBJ {\"serverId\":2}");
			Assert.Null(objs.FindObjInScene(2));
		}
		finally
		{
			// the player back for the tests after this one
			if (objs.FindObjInScene(2) == null)
			{
				World.Send("GC_CREATE_PLAYER {\"serverId\":2,\"guid\":100002,\"sceneInst\":0,\"sceneClass\":10,\"dataId\":1,\"posX\":12.0,\"posZ\":22.0,\"name\":\"Mobai\",\"nMenPai\":30,\"nLevel\":12,\"ClothModelID\":5}");
			}
		}
	}

	// the role walking (its path agent going to the point) and stopped stands where it stopped, frames later too
	[Fact]
	public void TheRoleStoppedStandsStill()
	{
		World.Enter();
		Obj_MainPlayer me = ObjManager.Instance.MainPlayer;
		Vector3 from = me.Position;
		me.MoveTo(from + new Vector3(8f, 0f, 0f));
		World.RunFrames(5);
		me.StopMove();
		Vector3 stopped = me.Position;
		World.RunFrames(30);
		Assert.True(Vector3.Distance(from, stopped) > 0.1f);
		Assert.True(Vector3.Distance(stopped, me.Position) < 0.01f);
	}
}
