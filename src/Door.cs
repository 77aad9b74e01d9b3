/// <summary>
/// Opens by deactivating its GameObject; LevelComponentBase.Reset reactivates it.
/// </summary>
public class Door : LevelComponentBase
{
    public void Open()
    {
        gameObject.SetActive(false);
    }
}
