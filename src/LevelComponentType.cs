/// <summary>
/// Written as int into the level files: keep the order.
/// </summary>
public enum LevelComponentType
{
    NormalFloor,
    NormalHiFloor,
    ScaleFloor,
    CrackFloor,
    MoveFloor,
    Teeterboard,
    Thorn,
    RockStone,
    Mushroom,
    Cage,
    Key,
    Door,
    CarrotLevel,
    CarrotChapter,
    Mooncake,
    Cactus,
    Organ,
    Dog,
    BigThron,
    Cat,
    UpDownFloorAuto,
    UpDownFloorOrgan
}
