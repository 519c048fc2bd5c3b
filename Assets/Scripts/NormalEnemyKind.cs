/// <summary>
/// Index of each normal enemy kind, in GlobalEnemy's order; NORMALENEMYKIND_ is their count.
/// </summary>
public class NormalEnemyKind {
	public const int BOOSTER_A = 0;
	public const int BOOSTER_B = 1;
	public const int BOOSTER_C = 2;
	public const int LANDROBOT_A = 3;
	public const int LANDROBOT_B = 4;
	public const int LANDROBOT_C = 5;
	public const int MARINE_A = 6;
	public const int MARINE_B = 7;
	public const int MARINE_C = 8;
	public const int NINJA_A = 9;
	public const int NINJA_B = 10;
	public const int NINJA_C = 11;
	public const int SKYROBOT_A = 12;
	public const int SKYROBOT_B = 13;
	public const int SKYROBOT_C = 14;
	public const int TERMINATOR_A = 15;
	public const int TERMINATOR_B = 16;
	public const int TERMINATOR_C = 17;
	public const int NORMALENEMYKIND_ = 18;
}
