/*
 * Extra party data: one attribute object plus numbered multi-set attribute groups.
 */
using System;
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class PartyDetail
    {
        public Attribute attributes { get; set; }
        public List<MultiSetAttribute> multiSetAttribute { get; set; }
    }
}
