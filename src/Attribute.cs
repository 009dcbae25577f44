namespace ActivAssureChanges
{
    /// <summary>
    /// An attribute of a party or of a multi-set. The service reads none of its fields, so the
    /// deserializer skips them.
    /// </summary>
    public class Attribute
    {
    }
}
