/// <summary>
/// A page of the debug panel, listed by Title and drawn with IMGUI.
/// </summary>
public interface IDebugPage
{
    string Title { get; }

    void Draw();
}
