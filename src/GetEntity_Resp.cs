/*
 * Top-level shape of the getEntity reply, also reused to build 501 error bodies.
 */
namespace ActivAssureChanges
{
    public class GetEntity_Resp
    {
        public EntityDetail entityDetail { get; set; }
        public Response response { get; set; }
    }
}
