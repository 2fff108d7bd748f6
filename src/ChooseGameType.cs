/// <summary>
/// The game type that the main menu chose before loading the game scene: 1 against the computer,
/// 0 for two players.
/// </summary>
public static class ChooseGameType
{
	public static int Level;
}
