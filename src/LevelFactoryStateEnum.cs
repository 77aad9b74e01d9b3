/// <summary>
/// In its own file because LevelFactoryState.cs holds the factory's states.
/// </summary>
public enum LevelFactoryState
{
    Ready,
    Editing
}
