/*
 * One questionnaire answer, keyed by code and name, with its value as text.
 */
namespace ActivAssureChanges
{
    public class Questionnaire
    {
        public string code { get; set; }
        public string name { get; set; }
        public string value { get; set; }
    }
}
