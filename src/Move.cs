/// <summary>
/// One recorded placement: the board before it and the four boards before that (one character a
/// point: 0 empty, 1 the player, 2 the computer), the point placed on, who placed (1 the player,
/// 2 the computer), 1 in isMill when it closed a mill, and each side's mill count after it.
/// </summary>
public class Move
{
	public string board { get; set; }
	public string Oldboard { get; set; }
	public string Oldboard2 { get; set; }
	public string Oldboard3 { get; set; }
	public string Oldboard4 { get; set; }
	public int To { get; set; }
	public int Player { get; set; }
	public int isMill { get; set; }
	public int NumOfMillsPC { get; set; }
	public int NumOfMillsME { get; set; }
}
