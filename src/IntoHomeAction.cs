/// <summary>
/// What Home shows on entry. HomeScreen = 0, so a fresh start shows the home screen.
/// </summary>
public enum IntoHomeAction
{
    HomeScreen,
    LevelSelect
}
