/// <summary>
/// Ten character kinds numbered 0 to 9; Count equals 10, their number.
/// </summary>
public enum MidenoCharactorType
{
	Tom = 0,
	Angela = 1,
	Hank = 2,
	Ben = 3,
	Ginger = 4,
	PoliceTom = 5,
	GiantBen = 6,
	HawaiiHank = 7,
	AgentAngela = 8,
	FiremanGinger = 9,
	Count = 10
}
