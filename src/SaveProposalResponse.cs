/*
 * Shapes of the save proposal reply. SaveProposalResponse carries proposal and product data,
 * premium pairs under PemiumDetails and a ProposalResponse status block. The service reads only
 * response.responseCode and treats "200" as success.
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    
    
    public class PemiumDetails
    {
        public List<ProposalPremiumDetail> premiumDetails { get; set; }
    }

    public class ProposalPremiumDetail
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    public class ProposalResponse
    {
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// Unlike Response, messages is typed object here, so any JSON shape binds without error.
        /// </summary>
        public object messages { get; set; }
    }

    public class SaveProposalResponse
    {
        public string proposalNumber { get; set; }
        public object policyNumber { get; set; }
        public string policyStatus { get; set; }
        public string proposerPartyCode { get; set; }
        public string productName { get; set; }
        public string productCode { get; set; }
        public string lineOfBusiness { get; set; }
        public object policyTenure { get; set; }
        public object sourceName { get; set; }
        public object planCode { get; set; }
        public object crossSellReferenceNumber { get; set; }
        public string quoteValidStartDate { get; set; }
        public string quoteValidEndDate { get; set; }
        public PemiumDetails pemiumDetails { get; set; }
        public object issueQuoteResponse { get; set; }
        public List<object> members { get; set; }
        /// <summary>
        /// Stays null if the reply has no response key.
        /// </summary>
        public ProposalResponse response { get; set; }
    }

}
