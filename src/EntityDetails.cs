/*
 * Main body of a fetched proposal or policy, bound from the getEntity JSON by Newtonsoft. The
 * service reads only productCode and the basicdetailAttribute list from it. The rest is carried
 * along unchanged, because the caller gets the raw reply text rather than a reserialized copy.
 * Fields typed object accept any JSON value without conversion.
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class EntityDetails
    {
        public object flag { get; set; }
        /// <summary>
        /// Compared as text with "4226" and "4227" to pick the products that get the version 4
        /// marking; a null here matches neither, so the proposal is passed back as is.
        /// </summary>
        public string productCode { get; set; }
        public string productName { get; set; }
        public object userCode { get; set; }
        public string policyBranch { get; set; }
        public string policyTermUnit { get; set; }
        /// <summary>
        /// Dates are kept as strings; the service compares its cut-off against the clock, not
        /// against these fields.
        /// </summary>
        public string policyInceptionDate { get; set; }
        public object premiumDepositMode { get; set; }
        public string policyStatus { get; set; }
        public string policySubStatus { get; set; }
        public object premiumFrequency { get; set; }
        /// <summary>
        /// When saving, the service sends its own input value, not this field.
        /// </summary>
        public string proposalNumber { get; set; }
        public object policyNumber { get; set; }
        public string policyExpiryDate { get; set; }
        public string policyTerm { get; set; }
        public object baseCurrencyRate { get; set; }
        public object baseCurrency { get; set; }
        public object premiumCurrencyRate { get; set; }
        public object premiumCurrency { get; set; }
        public object entityType { get; set; }
        public object suppressFlag { get; set; }
        public ProposerAddress proposerAddress { get; set; }
        /// <summary>
        /// Searched for an entry named "V3 Indicator" whose value is "V4"; when such an entry
        /// already exists, no save is made. Stays null if the reply has no such array.
        /// </summary>
        public List<BasicdetailAttribute> basicdetailAttribute { get; set; }
        public List<object> paymentInfo { get; set; }
        public List<Relation> relations { get; set; }
        /// <summary>
        /// Insured members, each with party, questionnaire, medical and premium data.
        /// </summary>
        public List<Member> members { get; set; }
        public List<object> documents { get; set; }
        public List<Requirement> requirements { get; set; }
        public object policyPaymentCycleDetails { get; set; }
        public object notes { get; set; }
        public object endorsementDetails { get; set; }
        public List<CollectionDetail> collectionDetail { get; set; }
        public object roleCode { get; set; }
        public object groupPolicyNumber { get; set; }
        public object categoryNumber { get; set; }
        public object groupPolicyHolderName { get; set; }
        public object groupPolicyholderCode { get; set; }
        public object hrGridType { get; set; }
        public object groupPolicyStartDate { get; set; }
        public object groupPolicyEndDate { get; set; }
        public string strCompany { get; set; }
        public string strCountry { get; set; }
        public string strLOB { get; set; }
        public string strState { get; set; }
        public string strProduct { get; set; }
        public string strProductId { get; set; }
        public string strProductName { get; set; }
        public string strBranchCode { get; set; }
        public object internalRequestRef { get; set; }
        public string issueFlag { get; set; }
        public string registeredPlanName { get; set; }
        public string issueQuoteFlag { get; set; }
        public string issueQuoteConfirmFlag { get; set; }
        public object externalRequestKey { get; set; }
    }
}
