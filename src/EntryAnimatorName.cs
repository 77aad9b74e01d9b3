/// <summary>
/// Animator parameter names that LevelEntry uses for its carrot animator.
/// </summary>
public class EntryAnimatorName
{
    public const string TriggerUp = "TriggerUp";
    public const string IsActive = "IsActive";
}
