/// <summary>
/// Three action kinds numbered 0 to 2, with Common as the default value.
/// </summary>
public enum MidenoActionType
{
	Common = 0,
	Dialog = 1,
	WrapO7 = 2
}
