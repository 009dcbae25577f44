/*
 * Name and value pair from the entity's basic details. Every read of multisetAttribute returns a
 * new empty list, so it serializes as [].
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class BasicdetailAttribute
    {
        public List<object> multisetAttribute
        {
            get { return new List<object>(); }
        }
        public string name { get; set; }
        public string value { get; set; }
    }

}
