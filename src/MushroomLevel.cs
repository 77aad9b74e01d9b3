/// <summary>
/// Saved in level files; counts down to 0 as the mushroom is stepped on.
/// </summary>
public enum MushroomLevel
{
    Level1 = 1,
    Level2 = 2,
    Level3 = 3,
    Level4 = 4
}
