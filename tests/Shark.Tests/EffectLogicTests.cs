using Games.LogicObj;
using Shark;
using UnityEngine;
using Xunit;

// Effects on an object through the real path: Obj.PlayEffect -> EffectLogic looks the effect up in FB_Effect, queues an
// EffectLoadTask on the ABManager, the loaded instance is hung on the object's model and handed to the caller's
// delegate; the logic keeps which effects play by id, stops them by id, and ends them when their duration is over.
public class EffectLogicTests
{
	const int LongEffect = 990001;
	const int ShortEffect = 990002;

	static EffectLogicTests()
	{
		if (GameManager.gameManager == null)
		{
			new GameManager().Awake();
		}
		FB_EffectProvider.Instance.AddRow(LongEffect, new FB_Effect { Path = "Prefab/Effect/EffectLogicTest", DelayTime = 0, Duration = 0 });
		FB_EffectProvider.Instance.AddRow(ShortEffect, new FB_Effect { Path = "Prefab/Effect/EffectLogicTest", DelayTime = 0, Duration = 2 });
	}

	static Obj MakeObj(out GameObject model)
	{
		GameObject go = new GameObject("Npc");
		model = new GameObject("Model");
		model.transform.parent = go.transform;
		Obj obj = go.AddComponent<Obj>();
		obj.ModelNode = model;
		obj.ObjEffectLogic = obj.CheckAndAddComp<EffectLogic>(obj);
		obj.InitEffect();
		return obj;
	}

	[Fact]
	public void APlayedEffectHangsOnTheModelReachesTheDelegateAndStopsById()
	{
		Obj obj = MakeObj(out GameObject model);
		GameObject delivered = null;
		object deliveredParam = null;
		obj.PlayEffect(LongEffect, (effect, param) => { delivered = effect; deliveredParam = param; }, "here");
		obj.PlayEffect(LongEffect);
		Assert.Equal(2, obj.ObjEffectLogic.GetEffectCountById(LongEffect));

		EngineLoop.Tick(0.1f);
		Assert.NotNull(delivered);
		Assert.Equal("here", deliveredParam);
		Assert.Same(model.transform, delivered.transform.parent);

		obj.StopTargetIdFirstPlayEffect(LongEffect);
		Assert.Equal(1, obj.ObjEffectLogic.GetEffectCountById(LongEffect));
		EngineLoop.Tick(0.1f);
		Assert.True(delivered == null);

		obj.StopEffect(LongEffect);
		Assert.False(obj.ObjEffectLogic.ContainsEffect(LongEffect));
	}

	[Fact]
	public void AnEffectStoppedWhileLoadingNeverReachesTheDelegate()
	{
		Obj obj = MakeObj(out GameObject model);
		bool called = false;
		obj.PlayEffect(LongEffect, (effect, param) => called = true);
		obj.ClearEffect();
		EngineLoop.Tick(0.1f);
		Assert.False(called);
		Assert.Equal(0, model.transform.childCount);
	}

	[Fact]
	public void AnEffectEndsWhenItsDurationIsOver()
	{
		Obj obj = MakeObj(out GameObject model);
		obj.PlayEffect(ShortEffect);
		EngineLoop.Tick(0.1f);
		for (int frame = 0; frame < 10; frame++)
		{
			EngineLoop.Tick(0.1f);
		}
		Assert.Equal(1, obj.ObjEffectLogic.GetEffectCountById(ShortEffect));
		for (int frame = 0; frame < 15; frame++)
		{
			EngineLoop.Tick(0.1f);
		}
		Assert.Equal(0, obj.ObjEffectLogic.GetEffectCountById(ShortEffect));
	}
}
