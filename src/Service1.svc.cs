/*
 * Web endpoint that takes a proposal number and fetches its entity. After a configured cut-off
 * date, for products 4226 and 4227 it marks the proposal as V4 by posting a save proposal request,
 * then returns a fresh fetch of the entity. GetData drives the whole flow, and saveProposalGen
 * builds the save body. Each outbound call is logged in two steps through DAL:
 * sp_TPA_InsertServiceLog returns a row id before the call, and SP_UpdateLogs stores the reply
 * against that id afterwards. The incoming request gets its own log row, updated with whatever
 * text is finally returned.
 */
using System;
using System.Web.Configuration;
using System.Configuration;
using System.Collections;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.Text;
using Newtonsoft.Json;
using System.ServiceModel.Dispatcher;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Web;
using System.Collections.Generic;
using Newtonsoft.Json.Converters;
using System.Windows;
using System.Globalization;

namespace ActivAssureChanges
{
    public class Service1 : IService1
    {
        /// <summary>
        /// Data access object used for every log write; parameters reach it through the shared
        /// hashtable.
        /// </summary>
        DAL dal = new DAL();
        /// <summary>
        /// Parameter table reused for every stored procedure call. Each use starts with Clear,
        /// because Hashtable.Add throws on a duplicate key and parameters from the previous call
        /// would otherwise leak into the next one.
        /// </summary>
        Hashtable ht = new Hashtable();

        /// <summary>
        /// Returns JSON text as a raw Message, so the caller gets the upstream body unchanged
        /// unless an error body is built here. Before each return, the returned text is written to
        /// the log row opened at the start.
        /// </summary>
        public System.ServiceModel.Channels.Message GetData(string value)
        {
            // Opens the log row for the incoming call. Id is kept so that the final reply can be
            // stored against it.
            ht.Clear();
            // The logged address is a fixed base plus the raw, unescaped value.
            ht.Add("@RequestUri", "https://esbsit.insurer.example/ActivAssureChanges/Service1.svc/ActivAssureUpdateV4?value="+value);
            ht.Add("@RequestMessage",string.Empty);
            int Id = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

            // Base addresses from app settings. The getEntity address has the escaped proposal
            // number appended; the saveProposal address is posted to as is.
            string getEntityURI = ConfigurationManager.AppSettings["getEntity"];
            string saveProposalURI = ConfigurationManager.AppSettings["saveProposal"];

            string cutOffDateString = ConfigurationManager.AppSettings["cutoffDate"];
            // Parsed with the current culture, so the setting must match the host's date format. A
            // missing or unparsable value throws here, before any upstream call.
            DateTime cutOffDate = DateTime.Parse(cutOffDateString);
            bool isV4 = false;
            // Formatting to dd/MM/yyyy and parsing back drops the time of day, so currentDate is
            // today at midnight. If the cut-off is also midnight, currentDate > cutOffDate is
            // false on the cut-off day itself and true from the next day.
            string currentDateString = DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime currentDate = DateTime.ParseExact(currentDateString, "dd/MM/yyyy", CultureInfo.InvariantCulture);

            APIRequest api = new APIRequest();
            // Escaping keeps characters such as spaces, & or / in the proposal number from
            // altering the query, and a null value becomes an empty string. For example, "AB 12"
            // is sent as "AB%2012".
            string encodedValue = Uri.EscapeDataString(value ?? string.Empty);
                        
            var response = string.Empty;
            var getEntityObj = Newtonsoft.Json.JsonConvert.DeserializeObject<object>(response);

            // A missing operation context, missing headers or a missing WorkflowName header all
            // fall back to "DefaultHeaderValue", which takes the else branch.
            string headerValue = WebOperationContext.Current?.IncomingRequest?.Headers["WorkflowName"] ?? "DefaultHeaderValue";

            
            // The UAT and pre workflows fetch from their own configured addresses. Their log rows
            // record only that base address, without the proposal number.
            if (headerValue == "UAT_ActivAssureUpdateV4")
            {
                response = string.Empty;
                string getEntityURIUAT = ConfigurationManager.AppSettings["uatGetEntity"];

                ht.Clear();
                ht.Add("@RequestUri", getEntityURIUAT);
                ht.Add("@RequestMessage", string.Empty);
                int UATId = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                // callGetApi writes the reply into response by ref; the same variable is checked
                // and returned further down.
                api.callGetApi(getEntityURIUAT + encodedValue, ref response);

                ht.Clear();
                ht.Add("@Id", UATId);
                ht.Add("@ResMessage", response);
                dal.execute_sprc("SP_UpdateLogs", ht);
            }
            else if (headerValue == "Pre_ActivAssureUpdateV4")
            {
                response = string.Empty;
                string getEntityURIPre = ConfigurationManager.AppSettings["preGetEntity"];
                ht.Clear();
                ht.Add("@RequestUri", getEntityURIPre);
                ht.Add("@RequestMessage", string.Empty);
                int PreId = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                api.callGetApi(getEntityURIPre + encodedValue, ref response);

                ht.Clear();
                ht.Add("@Id", PreId);
                ht.Add("@ResMessage", response);
                dal.execute_sprc("SP_UpdateLogs", ht);
            }
            else
            {
                ht.Clear();
                ht.Add("@RequestUri", getEntityURI);
                ht.Add("@RequestMessage", string.Empty);
                int getEntityId = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                // Default fetch from the getEntity setting, with the escaped proposal number
                // appended.
                api.callGetApi(getEntityURI + encodedValue, ref response);
                getEntityObj = Newtonsoft.Json.JsonConvert.DeserializeObject<object>(response);

                ht.Clear();
                ht.Add("@Id", getEntityId);
                ht.Add("@ResMessage", response);
                dal.execute_sprc("SP_UpdateLogs", ht);
            }

            var getEntity = new GetEntity_Resp();
            // A null reply, or one containing the invalid proposal text, skips parsing and is
            // returned as is. The text check is case-sensitive.
            if (response != null && !response.Contains("Please provide valid proposal number"))
            {
                // The typed model is used only to read productCode and the attribute list. The
                // body sent back is the raw text, not this object reserialized.
                getEntity = Newtonsoft.Json.JsonConvert.DeserializeObject<GetEntity_Resp>(response);
                // A reply without entityDetail or entityDetails is passed back as is; one of 4226 or
                // 4227 without the attribute list throws after the cut-off.
                List<BasicdetailAttribute> basicdetailAttributeObj = getEntity.entityDetail?.entityDetails?.basicdetailAttribute;
                // Exact string match; any other code falls through to return the fetched reply
                // unchanged.
                if (getEntity.entityDetail?.entityDetails?.productCode == "4226" || getEntity.entityDetail?.entityDetails?.productCode == "4227")
                {
                    // Until the end of the cut-off day these products are returned unchanged. Only
                    // after it is the V4 marking checked and, if absent, applied.
                    if (currentDate > cutOffDate)
                    {
                        foreach (BasicdetailAttribute item in basicdetailAttributeObj)
                        {
                            // Stops at the first "V3 Indicator" entry valued "V4". Equals is
                            // ordinal and case-sensitive, so "v4" does not count and a save is
                            // attempted.
                            if (item.name.Equals("V3 Indicator"))
                            {
                                if (item.value.Equals("V4"))
                                {
                                    isV4 = true;
                                    break;
                                }

                            }
                        }
                    }
                    else
                    {
                        // Before the cut-off, the fetched text is logged and returned without any
                        // save.
                        System.ServiceModel.Channels.Message responseBefCutOffDate = WebOperationContext.Current.CreateTextResponse(response, "application/json; charset=utf-8", Encoding.UTF8);

                        ht.Clear();
                        ht.Add("@Id", Id);
                        ht.Add("@ResMessage", response);
                        dal.execute_sprc("SP_UpdateLogs", ht);

                        return responseBefCutOffDate;

                    }
                    if (isV4)
                    {
                        // Already marked: nothing is saved, and the fetched reply goes back
                        // unchanged.
                        System.ServiceModel.Channels.Message responseAlreadyV4 = WebOperationContext.Current.CreateTextResponse(response, "application/json; charset=utf-8", Encoding.UTF8);
                        ht.Clear();
                        ht.Add("@Id", Id);
                        ht.Add("@ResMessage", response);
                        dal.execute_sprc("SP_UpdateLogs", ht);
                        return responseAlreadyV4;
                    }
                    else
                    {
                        // The save body is built from the original unescaped value, not from the
                        // proposal number in the reply.
                        var saveProposalGenVal = saveProposalGen(value);
                        string responseSaveProposal = string.Empty;
                        ht.Clear();
                        ht.Add("@RequestUri", saveProposalURI);
                        // Unlike the fetch rows, this log row records the request body that was
                        // sent.
                        ht.Add("@RequestMessage", saveProposalGenVal);
                        int saveProposalId = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                        // callPostApi posts the JSON body and writes the reply text into
                        // responseSaveProposal by ref.
                        api.callPostApi(saveProposalURI, saveProposalGenVal, ref responseSaveProposal);

                        ht.Clear();
                        ht.Add("@Id", saveProposalId);
                        ht.Add("@ResMessage", responseSaveProposal);
                        dal.execute_sprc("SP_UpdateLogs", ht);
                        // ToLower makes the "not found" check case-insensitive, so "Not Found"
                        // also leads to the 501 body.
                        if (responseSaveProposal != null && !responseSaveProposal.ToLower().Contains("not found"))
                        {
                            SaveProposalResponse getSaveProposalRes = Newtonsoft.Json.JsonConvert.DeserializeObject<SaveProposalResponse>(responseSaveProposal);

                            // Only the exact text "200" counts as success; any other code returns
                            // the 501 error body.
                            if (getSaveProposalRes.response.responseCode == "200")
                            {
                                ht.Clear();
                                // After a successful save, the entity is fetched again from the
                                // getEntity setting, whichever workflow header chose the first
                                // fetch.
                                ht.Add("@RequestUri", getEntityURI);
                                ht.Add("@RequestMessage", string.Empty);
                                int getEntityId2 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                                // Overwrites response with the new fetch, so the first reply is no
                                // longer what gets returned.
                                api.callGetApi(getEntityURI + encodedValue, ref response);
                                ht.Clear();
                                ht.Add("@Id", getEntityId2);
                                ht.Add("@ResMessage", response);
                                dal.execute_sprc("SP_UpdateLogs", ht);

                                System.ServiceModel.Channels.Message message = WebOperationContext.Current.CreateTextResponse(response, "application/json; charset=utf-8", Encoding.UTF8);
                                ht.Clear();
                                ht.Add("@Id", Id);
                                ht.Add("@ResMessage", response);
                                dal.execute_sprc("SP_UpdateLogs", ht);
                                return message;
                            }
                            else
                            {
                                // The error body reuses the getEntity reply shape with only
                                // response filled. entityDetail and messages stay null and are
                                // written as null under default Newtonsoft settings.
                                var errorResponse = new GetEntity_Resp();
                                errorResponse.response = new Response();
                                errorResponse.response.responseMessage = "Facing difficulties while updating premium";
                                errorResponse.response.responseCode = "501";
                                string errorResponseString = Newtonsoft.Json.JsonConvert.SerializeObject(errorResponse);
                                System.ServiceModel.Channels.Message message = WebOperationContext.Current.CreateTextResponse(errorResponseString, "application/json; charset=utf-8", Encoding.UTF8);
                                ht.Clear();
                                ht.Add("@Id", Id);
                                ht.Add("@ResMessage", errorResponseString);
                                dal.execute_sprc("SP_UpdateLogs", ht);
                                return message;
                            }
                        }
                        else
                        {

                            // The same 501 body is returned for a null save reply or one
                            // containing "not found".
                            var errorResponse = new GetEntity_Resp();
                            errorResponse.response = new Response();
                            errorResponse.response.responseMessage = "Facing difficulties while updating premium";
                            errorResponse.response.responseCode = "501";
                            string errorResponseString = Newtonsoft.Json.JsonConvert.SerializeObject(errorResponse);
                            System.ServiceModel.Channels.Message message = WebOperationContext.Current.CreateTextResponse(errorResponseString, "application/json; charset=utf-8", Encoding.UTF8);
                            ht.Clear();
                            ht.Add("@Id", Id);
                            ht.Add("@ResMessage", errorResponseString);
                            dal.execute_sprc("SP_UpdateLogs", ht);
                            return message;
                        }
                    }

                }

                // Reached for products other than 4226 and 4227: the fetched text is logged and
                // returned unchanged.
                System.ServiceModel.Channels.Message msgThirdPartyResponse = WebOperationContext.Current.CreateTextResponse(response, "application/json; charset=utf-8", Encoding.UTF8);
                ht.Clear();
                ht.Add("@Id", Id);
                ht.Add("@ResMessage", response);
                dal.execute_sprc("SP_UpdateLogs", ht);
                return msgThirdPartyResponse;
            }
            else
            {
                // The reply was null or reported an invalid proposal number, so it is passed back
                // as is.
                System.ServiceModel.Channels.Message message = WebOperationContext.Current.CreateTextResponse(response, "application/json; charset=utf-8", Encoding.UTF8);
                ht.Clear();
                ht.Add("@Id", Id);
                ht.Add("@ResMessage", response);
                dal.execute_sprc("SP_UpdateLogs", ht);
                return message;
            }
        }

        /// <summary>
        /// Serializes a save request that sets the "V3 Indicator" attribute to "V4" for the given
        /// proposal; the fixed getters of SaveProposalReq add empty fields. For value "P1", the
        /// body holds roleCode "COPS", flag "U", proposalNumber "P1" and one attribute pair with an
        /// empty multisetAttribute list.
        /// </summary>
        public string saveProposalGen(string value)
        {
            var saveProposalObj = new SaveProposalReq();
            // roleCode and flag are the same for every request, and the value passed in is copied
            // as is into proposalNumber.
            saveProposalObj.roleCode = "COPS";
            saveProposalObj.flag = "U";
            saveProposalObj.proposalNumber = value;

            // Single-entry list: this attribute is the only basic detail sent in the body.
            List<BasicdetailAttribute> basicdetailAttributeObj = new List<BasicdetailAttribute>();
            var vAtt = new BasicdetailAttribute();
            vAtt.name = "V3 Indicator";
            vAtt.value = "V4";
            basicdetailAttributeObj.Add(vAtt);
            saveProposalObj.basicdetailAttribute = basicdetailAttributeObj;

            return Newtonsoft.Json.JsonConvert.SerializeObject(saveProposalObj);
        }
    }
}
