/// <summary>
/// Values of ControlBasics.gameplayMode: 0 is the normal mode, 1 the rush mode.
/// </summary>
public static class GameplayMode
{
	public const int NormalPlay = 0;
	public const int EasyFast = 1;
}
