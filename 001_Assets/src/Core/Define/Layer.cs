// Layer: the scene's object layers that the tree names (Games.Scene.Layer.Trigger, AreaItem).
// Trigger is layer 11: the scene raycasts (DestinyManager's mask -2049) leave exactly that layer out.
namespace Games.Scene
{
	public enum Layer
	{
		Default = 0,
		TransparentFX = 1,
		IgnoreRaycast = 2,
		Water = 4,
		UI = 5,
		Trigger = 11,
	}
}
