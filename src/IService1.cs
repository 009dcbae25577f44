/*
 * WCF contract that exposes one GET operation. The query value binds to id, and the reply is a raw
 * Message so that JSON text passes through unchanged.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace ActivAssureChanges
{
    [ServiceContract]
    public interface IService1
    {

        [OperationContract]
        [WebInvoke(Method = "GET", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/ActivAssureUpdateV4?value={id}")]
        System.ServiceModel.Channels.Message GetData(string id);
    }

            
        
}
