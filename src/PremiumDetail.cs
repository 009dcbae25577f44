/*
 * Name and value premium entry that can hold further entries, forming a tree of any depth.
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class PremiumDetail
    {
        public string name { get; set; }
        public string value { get; set; }
        public List<PremiumDetail> premiumDetails { get; set; }
    }
}
