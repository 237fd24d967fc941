/// <summary>
/// Values of ControlBasics.gameState: 0 while playing, 1 once the player has died, 2 once the level
/// is finished and its results are shown.
/// </summary>
public static class GameState
{
	public const int Playing = 0;
	public const int GameOver = 1;
	public const int ScreenResults = 2;
}
