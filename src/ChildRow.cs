namespace ActivAssureChanges
{
    /// <summary>
    /// A child row of a requirement row. The service reads none of its fields, so the deserializer
    /// skips them.
    /// </summary>
    public class ChildRow
    {
    }
}
