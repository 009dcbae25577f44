/*
 * Name and value attribute of a member; multisetAttribute accepts any JSON value.
 */
namespace ActivAssureChanges
{
    public class MemberDetail
    {
        public string name { get; set; }
        public string value { get; set; }
        public object multisetAttribute { get; set; }
    }
}
