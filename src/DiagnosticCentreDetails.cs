/*
 * Diagnostic centre data for a medical test. Every field is object, so any JSON value, null
 * included, is accepted as is.
 */
namespace ActivAssureChanges
{
    public class DiagnosticCentreDetails
    {
        public object dcid { get; set; }
        public object dcName { get; set; }
        public object dccity { get; set; }
        public object dcState { get; set; }
        public object dcAdress { get; set; }
        public object dcPinCode { get; set; }
        public object dcCategory { get; set; }
    }

}
