/// <summary>
/// Adds one big turnip to the touching rabbit's count, then hides itself.
/// </summary>
public class CarrotChapterStone : LevelComponentBase {
    protected override void OnTriggerRabbit(Rabbit rabbit)
    {
        rabbit.Model.BigTurnipCount++;
        gameObject.SetActive(false);
    }
}
