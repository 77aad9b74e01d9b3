/// <summary>
/// Saved as its int value; English = 0 is the default.
/// </summary>
public enum LanguageType
{
    English,
    Chinese
}
