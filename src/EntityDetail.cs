/*
 * Wrapper under entityDetail that holds the entity details, the premium breakdown and the payment
 * cycles.
 */
namespace ActivAssureChanges
{
    public class EntityDetail
    {
        public EntityDetails entityDetails { get; set; }
        public PremiumDetail premiumDetails { get; set; }
        public object paymentCycles { get; set; }
    }
}
