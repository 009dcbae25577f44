/*
 * Party linked to the entity under a role, with name and value relation attributes.
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class Relation
    {
        public string role { get; set; }
        public Party party { get; set; }
        public List<RelationAttribute> relationAttribute { get; set; }
    }
}
