/// <summary>
/// Pool categories; PerProject is the only value and equals 0.
/// </summary>
public enum ePoolType
{
    PerProject
}
