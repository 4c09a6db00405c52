/// <summary>
/// Same names and values as the first five MidenoCharactorType members.
/// </summary>
public enum CharacterType {
    Tom = 0,
    Angela = 1,
    Hank = 2,
    Ben = 3,
    Ginger = 4,
}
