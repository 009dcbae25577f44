/*
 * Table row with name and value columns and nested child rows.
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class Row
    {
        public List<Column> columns { get; set; }
        public List<ChildRow> childRows { get; set; }
    }
}
