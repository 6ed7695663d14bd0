using UnityEngine;
using Xunit;

// The hot-fix components' life cycle: a component whose Awake ends with OnEnable(); Start(); (the tree's convention)
// gets each once for its first showing, and OnEnable again each time it is shown again; a component that leaves
// them to the engine still gets them from the engine.
public class CoreLifecycleTests
{
	class SelfStarting : ComponentBase
	{
		public int Enables;
		public int Starts;

		public override void Awake()
		{
			OnEnable();
			Start();
		}

		public override void OnEnable()
		{
			Enables++;
		}

		void Start()
		{
			Starts++;
		}
	}

	class EngineStarted : ComponentBase
	{
		public int Enables;
		public int Starts;

		public override void OnEnable()
		{
			Enables++;
		}

		void Start()
		{
			Starts++;
		}
	}

	[Fact]
	public void AComponentsOwnFirstOnEnableAndStartRunOnceAndOnEnableAgainOnEachShowing()
	{
		GameObject go = new GameObject("SelfStarting");
		SelfStarting self = go.AddComponent<SelfStarting>();
		EngineStarted engine = go.AddComponent<EngineStarted>();
		EngineLoop.Tick(1f / 30f);
		EngineLoop.Tick(1f / 30f);
		Assert.Equal(1, self.Enables);
		Assert.Equal(1, self.Starts);
		Assert.Equal(1, engine.Enables);
		Assert.Equal(1, engine.Starts);

		go.SetActive(false);
		go.SetActive(true);
		EngineLoop.Tick(1f / 30f);
		Assert.Equal(2, self.Enables);
		Assert.Equal(1, self.Starts);
		Assert.Equal(2, engine.Enables);
		Assert.Equal(1, engine.Starts);
		Object.Destroy(go);
	}
}
