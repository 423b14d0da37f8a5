/// <summary>
/// Modes passed to OnGame_ModeSelection; Survival is 0 and Challenge is 1.
/// </summary>
public enum eGameMode
{
    Survival,
    Challenge
}
