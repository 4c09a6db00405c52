/// <summary>
/// Four companion kinds numbered 0 to 3; Count equals 4, their number.
/// </summary>
public enum MidenoComponionType
{
	Unicorn = 0,
	Dragon = 1,
	HappyFace = 2,
	HappyCloud = 3,
	Count = 4
}
