using Garlalor;

/// <summary>
/// A view that shows and hides its whole GameObject.
/// </summary>
public abstract class ElementUI<TScene> : ElementBehavior<TScene>
{
    public override void Activate()
    {
        gameObject.SetActive(true);
    }

    public override void Deactivate()
    {
        gameObject.SetActive(false);
    }
}
