// Stand-in for the policy system that the service calls: serves the get-entity and save-proposal
// calls on this machine from proposals.json, held in memory, so every start begins from the file.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PolicySystem
{
    class Program
    {
        const string Prefix = "http://localhost:8090/";
        const string UnknownProposal = "Please provide valid proposal number";

        // One store of proposals a get endpoint: "getEntity", "uatGetEntity", "preGetEntity".
        static JObject stores;

        static void Main()
        {
            stores = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "proposals.json")));
            var listener = new HttpListener();
            listener.Prefixes.Add(Prefix);
            listener.Start();
            Console.WriteLine("Policy system listening at " + Prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
                int status = 200;
                string reply;
                if (context.Request.HttpMethod == "GET" && path.Length == 2 && stores[path[0]] != null)
                {
                    reply = GetEntity((JObject)stores[path[0]], Uri.UnescapeDataString(path[1]));
                }
                else if (context.Request.HttpMethod == "POST" && path.Length == 1 && path[0] == "saveProposal")
                {
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        reply = SaveProposal(JObject.Parse(reader.ReadToEnd()));
                    }
                }
                else
                {
                    status = 404;
                    reply = "Not Found";
                }
                byte[] body = Encoding.UTF8.GetBytes(reply);
                context.Response.StatusCode = status;
                context.Response.ContentType = status == 200 ? "application/json; charset=utf-8" : "text/plain";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        static string GetEntity(JObject store, string proposalNumber)
        {
            JToken proposal = store[proposalNumber];
            if (proposal != null)
            {
                return proposal.ToString(Formatting.None);
            }
            return new JObject { ["entityDetail"] = null, ["response"] = Response("400", UnknownProposal) }.ToString(Formatting.None);
        }

        // Writes each sent attribute's value into the proposal of the default store, adding the
        // attributes it doesn't have.
        static string SaveProposal(JObject request)
        {
            string proposalNumber = (string)request["proposalNumber"];
            JToken proposal = stores["getEntity"][proposalNumber ?? string.Empty];
            if (proposal == null)
            {
                return SaveReply(proposalNumber, "400", UnknownProposal).ToString(Formatting.None);
            }
            var attributes = (JArray)proposal["entityDetail"]["entityDetails"]["basicdetailAttribute"];
            foreach (JToken sent in request["basicdetailAttribute"] ?? new JArray())
            {
                JToken stored = attributes.FirstOrDefault(a => (string)a["name"] == (string)sent["name"]);
                if (stored == null)
                {
                    attributes.Add(sent.DeepClone());
                }
                else
                {
                    stored["value"] = sent["value"];
                }
            }
            JObject reply = SaveReply(proposalNumber, "200", "Proposal saved successfully");
            reply["productCode"] = proposal["entityDetail"]["entityDetails"]["productCode"];
            return reply.ToString(Formatting.None);
        }

        static JObject SaveReply(string proposalNumber, string code, string message)
        {
            return new JObject { ["proposalNumber"] = proposalNumber, ["response"] = Response(code, message) };
        }

        static JObject Response(string code, string message)
        {
            return new JObject { ["responseCode"] = code, ["responseMessage"] = message, ["messages"] = new JArray() };
        }
    }
}
