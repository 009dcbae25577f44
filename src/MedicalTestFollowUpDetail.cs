/*
 * One status change step of a medical test, with from and to statuses and the date range as text.
 */
namespace ActivAssureChanges
{
    public class MedicalTestFollowUpDetail
    {
        public string ppcFromStatus { get; set; }
        public string ppcToStatus { get; set; }
        public string fromDate { get; set; }
        public string toDate { get; set; }
        public string latestIndicator { get; set; }
    }
}
