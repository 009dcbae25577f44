/*
 * One status change of a member: substatus, effective date, user and remarks as text. The
 * snake_case names match the JSON keys.
 */
namespace ActivAssureChanges
{
    public class MemberStatusHistoryDetail
    {
        public string member_status { get; set; }
        public string member_substatus { get; set; }
        public string effective_date { get; set; }
        public string user { get; set; }
        public string remarks { get; set; }
    }
}
