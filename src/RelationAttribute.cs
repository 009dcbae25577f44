/*
 * Name and value pair attached to one relation.
 */
namespace ActivAssureChanges
{
    public class RelationAttribute
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
