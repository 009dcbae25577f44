/*
 * Numbered set of attributes, grouped under setNo, within a party detail.
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class MultiSetAttribute
    {
        public string setNo { get; set; }
        public List<Attribute> attributes { get; set; }
    }
}
