/*
 * Test category with its test ids, each accepted as any JSON value.
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class TestDetail
    {
        public string testCategory { get; set; }
        public List<object> testIds { get; set; }
    }
}
