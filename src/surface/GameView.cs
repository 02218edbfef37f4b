namespace surface
{
	// The game's view: one class with the framework's, where the touch areas are registered.
	public class GameView : bririlin.unity.surface.GameView
	{
	}
}
