/*
 * Request body for the save proposal call that marks a proposal as version 4. Only roleCode, flag,
 * proposalNumber, policyTermUnit and basicdetailAttribute can be set. The other getters always
 * return an empty string or a new empty list, so Newtonsoft writes them as "" or [] in every
 * request.
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class SaveProposalReq
    {
        public string roleCode { get; set; }
        public string flag { get; set; }
        public string productCode{get {return string.Empty;} }
        /// <summary>
        /// policyTermUnit has a setter, but saveProposalGen never sets it, so it serializes as
        /// null.
        /// </summary>
        public string policyTermUnit { get; set; }
        public string policyInceptionDate{get{return string.Empty;}}
        public string policyStatus {get{return string.Empty;} }
        public string premiumDepositMode{get{return string.Empty;}}
        public string premiumFrequency{get{return string.Empty;}}
        public string proposalNumber { get; set; }
        public string policyNumber{get {return string.Empty;} }
        public string policyExpiryDate{get{return string.Empty;}}
        public string policyTerm{get{return string.Empty;}}
        public string baseCurrencyRate{get{return string.Empty;}}
        public string baseCurrency{get{return string.Empty;}}
        public string premiumCurrencyRate{get{return string.Empty;}}
        public string premiumCurrency{get{return string.Empty;}}
        public string entityType{get{return string.Empty;}}
        /// <summary>
        /// saveProposalGen fills this with a single "V3 Indicator" entry valued "V4".
        /// </summary>
        public List<BasicdetailAttribute> basicdetailAttribute {get;set;}
        public List<object> paymentInfo{get{return new List<object>();}}
        public List<object> relations{get{return new List<object>();}}
        public List<object> members{get{return new List<object>();}}
        public List<object> documents{get{return new List<object>();}}
        public List<object> notes{get{return new List<object>();}}
    }
}
