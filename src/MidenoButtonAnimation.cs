/// <summary>
/// Three button animations numbered 0 to 2; Count equals 3, their number.
/// </summary>
public enum MidenoButtonAnimation
{
	Scale = 0,
	SwapImage = 1,
	ScaleAndSwapImage = 2,
	Count = 3
}
