/*
 * Holds the proposer's contact entries under a contactDetails list.
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class ProposerAddress
    {
        public List<ContactDetail> contactDetails { get; set; }
    }
}
