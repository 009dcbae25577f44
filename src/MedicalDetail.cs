/*
 * One medical test appointment of a member. It holds status and dates as text, follow-up status
 * steps, grouped test ids and the diagnostic centre.
 */
using System.Collections.Generic;

namespace ActivAssureChanges
{
    public class MedicalDetail
    {
        public string medicalTestNumber { get; set; }
        public string appointmentCode { get; set; }
        public string appointmentDate { get; set; }
        public string status { get; set; }
        public string testType { get; set; }
        public string tpaName { get; set; }
        public string tpaRegistrationId { get; set; }
        public List<MedicalTestFollowUpDetail> medicalTestFollowUpDetails { get; set; }
        public List<TestDetail> testDetails { get; set; }
        public DiagnosticCentreDetails diagnosticCentreDetails { get; set; }
    }
}
