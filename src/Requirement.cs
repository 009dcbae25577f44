/*
 * Requirement table given as rows of name and value columns.
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class Requirement
    {
        public List<Row> rows { get; set; }
    }
}
