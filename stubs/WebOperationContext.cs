// Stand-in for Mono: its System.ServiceModel.Web has no WebOperationContext.CreateTextResponse.
// Compiled into the service only off Windows; in namespace ActivAssureChanges it takes precedence
// over System.ServiceModel.Web.WebOperationContext, so Service1.svc.cs stays as it is.
using System.ServiceModel.Web;
using System.Text;

namespace ActivAssureChanges
{
    public class WebOperationContext
    {
        // Mono's web encoder writes a string property of this name as the reply body as-is.
        const string RawBodyProperty = "618BC2B0-38AA-21A3-DB4A-404FC87B9B11";

        readonly System.ServiceModel.Web.WebOperationContext context;

        WebOperationContext(System.ServiceModel.Web.WebOperationContext context)
        {
            this.context = context;
        }

        public static WebOperationContext Current
        {
            get
            {
                var context = System.ServiceModel.Web.WebOperationContext.Current;
                return context == null ? null : new WebOperationContext(context);
            }
        }

        public IncomingWebRequestContext IncomingRequest
        {
            get { return context.IncomingRequest; }
        }

        /// <summary>
        /// The encoder writes the text with the binding's encoding, UTF-8 by default.
        /// </summary>
        public System.ServiceModel.Channels.Message CreateTextResponse(string text, string contentType, Encoding encoding)
        {
            System.ServiceModel.Channels.Message message = System.ServiceModel.Channels.Message.CreateMessage(System.ServiceModel.Channels.MessageVersion.None, "*", (object)null);
            var property = new System.ServiceModel.Channels.HttpResponseMessageProperty();
            property.Headers["Content-Type"] = contentType;
            message.Properties.Add(System.ServiceModel.Channels.HttpResponseMessageProperty.Name, property);
            message.Properties.Add(RawBodyProperty, text);
            return message;
        }
    }
}
