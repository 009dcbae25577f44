/*
 * One payment collection record of a fetched entity. Modes, numbers, dates and amounts are all
 * kept as text, and further name and value pairs sit in collectionDetails.
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class CollectionDetail
    {
        public string chequeType { get; set; }
        public string collectionMode { get; set; }
        public string transactionReferenceNumber { get; set; }
        public string instrumentNumber { get; set; }
        public string collectionDate { get; set; }
        /// <summary>
        /// Amounts are strings, so deserialization does no numeric parsing or rounding.
        /// </summary>
        public string collectionAmount { get; set; }
        public string collectionSource { get; set; }
        public string instrumentAmount { get; set; }
        public string premiumToCollect { get; set; }
        public string receiptNumber { get; set; }
        public List<CollectionDetails> collectionDetails { get; set; }
    }
}
