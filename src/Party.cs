/*
 * Party data for a relation or member: name parts, birth date, sex, nationality, occupation and
 * status as text, plus contact entries and extra detail groups. Fields typed object accept any
 * JSON value, null included.
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class Party
    {
        public string indvOrOrg { get; set; }
        public string partyCode { get; set; }
        public string initial { get; set; }
        public string firstName { get; set; }
        public object middleName { get; set; }
        public string lastName { get; set; }
        public object otherName { get; set; }
        public string businessName { get; set; }
        public string dateofBirth { get; set; }
        public object citizenshipId { get; set; }
        public string sex { get; set; }
        public string nationality { get; set; }
        public string occupation { get; set; }
        public object parentPartyCode { get; set; }
        public string effectiveDate { get; set; }
        public object company { get; set; }
        /// <summary>
        /// fullName is a separate field; nothing here joins the name parts to build it.
        /// </summary>
        public string fullName { get; set; }
        public string partyStatus { get; set; }
        public List<ContactDetail> contactDetails { get; set; }
        public List<PartyDetail> partyDetails { get; set; }
    }
}
