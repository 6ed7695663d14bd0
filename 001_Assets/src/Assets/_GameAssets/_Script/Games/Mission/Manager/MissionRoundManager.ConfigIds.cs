/// <summary>
/// The round mission configs (FB_MissionBase.SubId of a round mission) that the mission code treats apart.
/// The puzzle rounds are 20 and up: GetPuzzleDataId counts their puzzle rows from round config 20.
/// </summary>
public partial class MissionRoundManager
{
	public const int UseRichang = 1;
	public const int UseGroup = 2;
	public const int UseShili = 3;
	public const int UsePuzzle = 20;
	public const int UsePuzzle2 = 21;
}
