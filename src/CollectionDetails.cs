/*
 * Name and value pair nested inside a collection record.
 */
namespace ActivAssureChanges
{
    public class CollectionDetails
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
