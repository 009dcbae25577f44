/*
 * One contact entry of a party, as it arrives in the fetched JSON: address lines, location codes,
 * phone numbers and e-mail addresses.
 */
namespace ActivAssureChanges
{
    public class ContactDetail
    {
        public string typeOfContact { get; set; }
        public string effectiveDate { get; set; }
        public string addressLine1 { get; set; }
        public string addressLine2 { get; set; }
        /// <summary>
        /// Fields typed object take whatever JSON token arrives, null included, without conversion.
        /// </summary>
        public object addressLine3 { get; set; }
        public string pinCode { get; set; }
        public string districtCode { get; set; }
        public string cityCode { get; set; }
        public string stateCode { get; set; }
        public string countryCode { get; set; }
        public object telephoneNumber { get; set; }
        public string mobileNumber { get; set; }
        public object faxNumber { get; set; }
        public string whatsappNumber { get; set; }
        public string email1 { get; set; }
        public object email2 { get; set; }
        public object email3 { get; set; }
    }
}
