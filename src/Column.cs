/*
 * Name and value cell within a requirement row's columns list.
 */
namespace ActivAssureChanges
{
    public class Column
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
