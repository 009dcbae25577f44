/*
 * One insured member of the entity: premiums as text, the party, attribute pairs, questionnaire
 * answers, benefits, requirements and medical data.
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class Member
    {
        public object deleteIndicator { get; set; }
        public string inceptionDate { get; set; }
        public string grosspremium { get; set; }
        public string netpremium { get; set; }
        public string loading { get; set; }
        public string discount { get; set; }
        public string expiryDate { get; set; }
        public Party party { get; set; }
        public List<MemberDetail> memberDetails { get; set; }
        public List<Questionnaire> questionnaire { get; set; }
        public object additionalQuestionnaire { get; set; }
        public List<Benefit> benefits { get; set; }
        public List<Requirement> requirement { get; set; }
        public List<MedicalDetail> medicalDetails { get; set; }
        public List<object> medicalDigitization { get; set; }
        public UpsellDetails upsellDetails { get; set; }
        public object upsellPropensityDetails { get; set; }
        /// <summary>
        /// Newtonsoft matches JSON keys to property names, so this snake_case spelling has to stay
        /// as the reply sends it.
        /// </summary>
        public List<MemberStatusHistoryDetail> member_status_history_details { get; set; }
    }
}
