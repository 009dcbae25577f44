using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ActivAssureChanges.Tests
{
    /// <summary>
    /// Each test runs the example host and the policy system stand-in and calls the service over
    /// HTTP as a user does. The stand-in's proposals: 1000001 (4226, "V3"), 1000002 (4227, "V4"),
    /// 1000003 (another product), 1000004 (an error reply without entity details); 2000001 held
    /// only by the UAT endpoint; 3000001 (another product) and 3000002 (4226, "V3") held only by
    /// the Pre endpoint.
    /// </summary>
    public class ServiceTests
    {
        const string Service = "http://localhost:8080/ActivAssureChanges/Service1.svc/ActivAssureUpdateV4?value=";
        const string PolicySystem = "http://localhost:8090/";
        static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Reads the body whatever the status, so error replies reach the asserts; without
        /// workflowName no header is sent.
        /// </summary>
        static string Call(string value, string workflowName = null)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, Service + value);
            if (workflowName != null)
            {
                request.Headers.Add("WorkflowName", workflowName);
            }
            return client.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
        }

        static string Get(string uri)
        {
            return client.GetStringAsync(uri).Result;
        }

        /// <summary>
        /// Picks the value of the attribute named V3 Indicator; it gives null when there is none,
        /// and SelectToken throws if two attributes share that name.
        /// </summary>
        static string Indicator(string proposal)
        {
            return (string)JObject.Parse(proposal).SelectToken("entityDetail.entityDetails.basicdetailAttribute[?(@.name == 'V3 Indicator')].value");
        }

        static void AssertUnchangedWithoutSave(Running running, string value)
        {
            Assert.Equal(Get(PolicySystem + "getEntity/" + value), Call(value));
            // Column 0 is the request address, so no outgoing call to saveProposal may appear
            // among this run's rows.
            Assert.DoesNotContain(running.Log(), row => row[0].EndsWith("saveProposal"));
        }

        static void AssertErrorBody(string reply)
        {
            JToken response = JObject.Parse(reply)["response"];
            Assert.Equal("501", (string)response["responseCode"]);
            Assert.Equal("Facing difficulties while updating premium", (string)response["responseMessage"]);
        }

        [Fact]
        public async Task Marks_a_4226_proposal_as_V4_and_returns_it_as_json()
        {
            using (new Running())
            {
                HttpResponseMessage reply = await client.GetAsync(Service + "1000001");
                Assert.Equal("application/json", reply.Content.Headers.ContentType.MediaType);
                Assert.Equal("V4", Indicator(await reply.Content.ReadAsStringAsync()));
                Assert.Equal("V4", Indicator(Get(PolicySystem + "getEntity/1000001")));
            }
        }

        [Fact]
        public void On_the_cutoff_day_itself_a_4226_proposal_passes_through_unsaved()
        {
            using (var running = new Running("cutoffDate", DateTime.Now.ToString("yyyy-MM-dd")))
            {
                AssertUnchangedWithoutSave(running, "1000001");
                Assert.Equal("V3", Indicator(Get(PolicySystem + "getEntity/1000001")));
            }
            // The same in a culture whose date separator is not "/"; Mono takes it from LC_ALL.
            string lcAll = Environment.GetEnvironmentVariable("LC_ALL");
            // Running starts mono with this process's environment, so the host started inside the
            // try sees the German culture; the finally restores the old value (null removes the
            // variable), so later tests are unaffected.
            Environment.SetEnvironmentVariable("LC_ALL", "de_DE.UTF-8");
            try
            {
                using (var running = new Running("cutoffDate", DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    AssertUnchangedWithoutSave(running, "1000001");
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("LC_ALL", lcAll);
            }
        }

        [Fact]
        public void Proposals_already_V4_or_of_another_product_pass_through_unsaved()
        {
            using (var running = new Running())
            {
                AssertUnchangedWithoutSave(running, "1000002");
                AssertUnchangedWithoutSave(running, "1000003");
            }
        }

        [Fact]
        public void An_unknown_proposal_or_a_reply_without_entity_details_gets_the_policy_system_reply_back()
        {
            using (var running = new Running())
            {
                string reply = Call("9999999");
                Assert.Contains("Please provide valid proposal number", reply);
                Assert.Equal(Get(PolicySystem + "getEntity/9999999"), reply);
                reply = Call("1000004");
                Assert.Equal(Get(PolicySystem + "getEntity/1000004"), reply);
                // The incoming call's row, found by the address ending in the query, holds in
                // column 2 the same body the caller got.
                Assert.Equal(reply, running.Log().Last(row => row[0].EndsWith("?value=1000004"))[2]);
            }
        }

        [Fact]
        public void A_save_reply_saying_not_found_or_another_code_than_200_gives_the_501_body()
        {
            using (new Running("saveProposal", PolicySystem + "missing"))
            {
                AssertErrorBody(Call("1000001"));
            }
            using (new Running())
            {
                AssertErrorBody(Call("3000002", "Pre_ActivAssureUpdateV4"));
            }
        }

        [Fact]
        public void The_WorkflowName_header_picks_the_get_entity_endpoint()
        {
            using (new Running())
            {
                Assert.Equal(Get(PolicySystem + "uatGetEntity/2000001"), Call("2000001", "UAT_ActivAssureUpdateV4"));
                Assert.Equal(Get(PolicySystem + "preGetEntity/3000001"), Call("3000001", "Pre_ActivAssureUpdateV4"));
                // 2000001 is held only by the UAT store, so getting the unknown-proposal message
                // shows that a name other than the two does not lead to the UAT endpoint.
                Assert.Contains("Please provide valid proposal number", Call("2000001", "Other"));
            }
        }

        [Fact]
        public void The_incoming_call_and_each_outgoing_call_get_a_log_row_with_the_reply()
        {
            using (var running = new Running())
            {
                string reply = Call("1000001");
                // Rows in LogId order: the incoming call, then the first get, the save and the
                // second get.
                var log = running.Log();
                Assert.EndsWith("/ActivAssureUpdateV4?value=1000001", log[0][0]);
                // The logged get addresses end in getEntity/ with nothing after it, so the
                // proposal number is not part of the logged address.
                Assert.Equal(new[] { PolicySystem + "getEntity/", PolicySystem + "saveProposal", PolicySystem + "getEntity/" }, log.Skip(1).Select(row => row[0]));
                Assert.Equal(reply, log[0][2]);
                // The logged save request is the exact body that saveProposalGen builds for this
                // proposal.
                Assert.Equal(new Service1().saveProposalGen("1000001"), log[2][1]);
                Assert.Contains("\"200\"", log[2][2]);
                // The second get's reply is the body the caller got, so the service answers with
                // the proposal as read back after the save; the first get's reply, checked next,
                // still held V3.
                Assert.Equal(reply, log[3][2]);
                Assert.Equal("V3", Indicator(log[1][2]));
            }
        }

        [Fact]
        public void SaveProposalGen_gives_the_save_body_that_marks_V4()
        {
            // Runs without a Running instance, calling the generator directly with a made-up
            // proposal number.
            JObject body = JObject.Parse(new Service1().saveProposalGen("P1"));
            Assert.Equal("COPS", (string)body["roleCode"]);
            Assert.Equal("U", (string)body["flag"]);
            Assert.Equal("P1", (string)body["proposalNumber"]);
            // Single fails unless exactly one attribute is sent; the body must also carry an empty
            // productCode and an empty members list.
            JToken attribute = body["basicdetailAttribute"].Single();
            Assert.Equal("V3 Indicator", (string)attribute["name"]);
            Assert.Equal("V4", (string)attribute["value"]);
            Assert.Equal("", (string)body["productCode"]);
            Assert.Empty(body["members"]);
        }
    }
}
