using System.Net.Http;
using System.Text;

namespace ActivAssureChanges
{
    /// <summary>
    /// Calls the policy system. The reply body is handed back whatever the HTTP status.
    /// </summary>
    public class APIRequest
    {
        static readonly HttpClient client = new HttpClient();

        public void callGetApi(string uri, ref string response)
        {
            response = client.GetAsync(uri).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Posts the body as application/json in UTF-8.
        /// </summary>
        public void callPostApi(string uri, string body, ref string response)
        {
            StringContent content = new StringContent(body, Encoding.UTF8, "application/json");
            response = client.PostAsync(uri, content).Result.Content.ReadAsStringAsync().Result;
        }
    }
}
