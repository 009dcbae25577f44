namespace ActivAssureChanges
{
    /// <summary>
    /// A benefit of a member. The service reads none of its fields, so the deserializer skips them.
    /// </summary>
    public class Benefit
    {
    }
}
