/// <summary>
/// Three scene values, 0 to 2, taken by MidenoO7SceneInterface.LoadScene.
/// </summary>
public enum MidenoO7SceneEnum
{
	MiniGame_Soccer = 0,
	Living_Room = 1,
	Kitchen = 2
}
