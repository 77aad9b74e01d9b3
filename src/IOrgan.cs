/// <summary>
/// A level piece set off by the Organ switch with the same id.
/// </summary>
public interface IOrgan
{
    int OrganID { get; }

    void OrganTrigger();
}
