/*
 * Upsell sum insured and premiums of a member, all kept as text.
 */
namespace ActivAssureChanges
{
    public class UpsellDetails
    {
        public string upsellSumInsured { get; set; }
        public string upsellNetPremium { get; set; }
        public string upsellGrossPremium { get; set; }
    }
}
