/*
 * Exposes work-order operations as WCF endpoints that mostly take a JSON string, deserialize it
 * into a filter or header type and delegate to a new WorkOrderBL per call. The constructor first
 * stores the connection string in the static DBConnectionBL setting that the business layer relies
 * on. Read operations copy the business result onto the response, and browse operations also take
 * the total row count from the first row. Write operations decode either an int or a '#'-separated
 * string into IsSuccess, ClientMessage and Data. Any exception inside an operation's try block is
 * caught and returned as IsSuccess false with the exception message.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Net.Mail;
using System.Web;
using System.Configuration;

using System.Data.SqlClient;
using System.Data;
using System.Security;
using System.ServiceModel.Configuration;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Hosting;
using System.Web.Routing;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using BusinessLogicLayer;
using PlantAndMachineryServicesResponse;
using HighriseEntityFramework.WorkOrder;
using HighriseEntityFramework;

namespace PlantAndMachineryServices
{
    /// <summary>
    /// Implements IWorkOrderServices; it keeps no per-instance data, so operations share nothing
    /// except the static connection string.
    /// </summary>
    public class WorkOrderServices : IWorkOrderServices
    {
        /// <summary>
        /// Set on every instance creation; a missing config entry makes ToString throw here,
        /// outside any operation's try block.
        /// </summary>
        public WorkOrderServices()
        {
            DBConnectionBL.SetConnectionString = ConfigurationManager.ConnectionStrings["HighrisePlantandMachineryConnectionString"].ToString();
        }

        #region Work Order - Get Equipment Request Details
        /// <summary>
        /// Work Order - Get Equipment Request Details
        /// </summary>
        /// <param name="objData">Request filter parameter</param>
        /// <returns></returns>
        public EquipmentRequestResponse GetEquipmentRequestData(string objData)
        {
            // Allocated before the try block so both the success and failure paths return the same
            // object.
            EquipmentRequestResponse objResponse = new EquipmentRequestResponse();
            try
            {
                EquipmentRequestFilter objFilter;
                // UTF-16 little-endian bytes are fed to the JSON serializer; null input throws
                // inside the try block and is reported as a failure.
                using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(EquipmentRequestFilter));
                    objFilter = (EquipmentRequestFilter)ser.ReadObject(memoryStream);

                    WorkOrderBL objBusiness = new WorkOrderBL();
                    objResponse.Result = objBusiness.GetEquipmentRequestData(objFilter);
                    // The total comes from the first row's TOTAL_ROWS, for example 20 rows each
                    // carrying 134 give 134; an empty list gives 0 without indexing, and a null
                    // Result throws and is reported as a failure.
                    objResponse.TotalRecordCount = objResponse.Result.Count > 0 ? Convert.ToInt32(objResponse.Result[0].TOTAL_ROWS) : 0;
                    objResponse.IsSuccess = true;
                    objResponse.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        #region Work Order - Get Equipment Request - Service Request Details
        /// <summary>
        /// Work Order - Get Equipment Request - Service Request Details
        /// </summary>
        /// <param name="objData">Request filter parameter</param>
        /// <returns></returns>
        public EquipmentServiceRequestResponse GetEquipmentServiceRequestData(string objData)
        {
            // Reuses EquipmentRequestFilter, so this call takes the same JSON shape as
            // GetEquipmentRequestData but sets no total count.
            EquipmentServiceRequestResponse objResponse = new EquipmentServiceRequestResponse();
            try
            {
                EquipmentRequestFilter objFilter;
                using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(EquipmentRequestFilter));
                    objFilter = (EquipmentRequestFilter)ser.ReadObject(memoryStream);

                    WorkOrderBL objBusiness = new WorkOrderBL();
                    objResponse.Result = objBusiness.GetEquipmentServiceRequestData(objFilter);
                    objResponse.IsSuccess = true;
                    objResponse.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        #region Work Order - Save WO
        /// <summary>
        /// Work Order - Save WO
        /// </summary>
        /// <param name="objData">Request filter parameter</param>
        /// <returns></returns>
        public BaseResponse SaveWo(string objData)
        {
            BaseResponse objResponse = new BaseResponse();
            // Kept as a string because the business save returns a '#'-separated status string
            // rather than an int.
            string returnValue = "";
            try
            {
                WorkOrderHeader objFilter;
                using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(WorkOrderHeader));
                    objFilter = (WorkOrderHeader)ser.ReadObject(memoryStream);

                    WorkOrderBL objBusiness = new WorkOrderBL();
                    returnValue = objBusiness.SaveWo(objFilter);
                    // Splits on '#' into a status part followed by two values; for example "1#X#Y"
                    // gives ["1", "X", "Y"].
                    string[] result = returnValue.Split('#');
                    // A non-numeric first part throws FormatException, which the catch turns into
                    // a failed response; only a status greater than zero counts as success.
                    objResponse.IsSuccess = Convert.ToInt32(result[0]) > 0 ? true : false;
                    objResponse.ClientMessage = Convert.ToInt32(result[0]) > 0 ? "Success" : "Fail";
                    // Rejoins the second and third parts so Data holds "X#Y" for the example
                    // above; fewer than three parts throws, and extra parts are dropped.
                    objResponse.Data = result[1] + "#" + result[2];
                }
            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        #region Work Order - Get all WO Browse Details
        /// <summary>
        /// Work Order - Get all WO Browse Details
        /// </summary>
        /// <param name="objData">Request filter parameter</param>
        /// <returns></returns>
        public WOBrowseResponse GetWOBrowseData(string objData)
        {
            // Same browse pattern as GetEquipmentRequestData: deserialize a filter, fetch the
            // rows, then derive TotalRecordCount.
            WOBrowseResponse objResponse = new WOBrowseResponse();
            try
            {
                WOBrowseFilter objFilter;
                using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(WOBrowseFilter));
                    objFilter = (WOBrowseFilter)ser.ReadObject(memoryStream);

                    WorkOrderBL objBusiness = new WorkOrderBL();
                    objResponse.Result = objBusiness.GetWOBrowseData(objFilter);
                    // The first row's TOTAL_ROWS gives the overall total; an empty result gives 0
                    // without touching the list.
                    objResponse.TotalRecordCount = objResponse.Result.Count > 0 ? Convert.ToInt32(objResponse.Result[0].TOTAL_ROWS) : 0;
                    objResponse.IsSuccess = true;
                    objResponse.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        #region Work Order - Get WO Details
        /// <summary>
        /// Work Order - Get WO Details
        /// </summary>
        /// <param name="objData">Request filter parameter</param>
        /// <returns></returns>
        public WODetailsResponse GetWODetailsData(string objData)
        {
            WODetailsResponse objResponse = new WODetailsResponse();
            try
            {
                WODetailsFilter objFilter;
                using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(WODetailsFilter));
                    objFilter = (WODetailsFilter)ser.ReadObject(memoryStream);

                    WorkOrderBL objBusiness = new WorkOrderBL();
                    // The detail result is passed through unchanged; success means only that no
                    // exception was thrown.
                    objResponse.Result = objBusiness.GetWODetailsData(objFilter);
                    objResponse.IsSuccess = true;
                    objResponse.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        #region Get Service Request data for creating WO
        /// <summary>
        /// Work Order - Get Service Request data for creating WO
        /// </summary>
        /// <param name="objData">Request filter parameter</param>
        /// <returns></returns>
        public EquipmentServiceRequestResponse GetEquipmentServiceRequestDataForWO(string objData)
        {
            // Returns the same response type as GetEquipmentServiceRequestData but takes a
            // different filter and calls a different business method.
            EquipmentServiceRequestResponse objResponse = new EquipmentServiceRequestResponse();
            try
            {
                // The JSON here must follow ServiceRequestFilter, not EquipmentRequestFilter, even
                // though the response type is the same.
                ServiceRequestFilter objFilter;
                using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(ServiceRequestFilter));
                    objFilter = (ServiceRequestFilter)ser.ReadObject(memoryStream);

                    WorkOrderBL objBusiness = new WorkOrderBL();
                    objResponse.Result = objBusiness.GetEquipmentServiceRequestDataForWO(objFilter);
                    objResponse.IsSuccess = true;
                    objResponse.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        #region Work Order - Approve/Cancel WO
        /// <summary>
        /// Work Order - Approve/Cancel WO
        /// </summary>
        /// <param name="objData">Request filter parameter</param>
        /// <returns></returns>
        public BaseResponse ApproveCancelWO(string objData)
        {
            BaseResponse objResponse = new BaseResponse();
            try
            {
                ApproveCancelWOFilter objFilter;
                using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(ApproveCancelWOFilter));
                    objFilter = (ApproveCancelWOFilter)ser.ReadObject(memoryStream);

                    WorkOrderBL objBusiness = new WorkOrderBL();
                    // Like SaveWo, the business layer returns a status followed by two
                    // '#'-separated values.
                    string[] result = objBusiness.ApproveCancelWO(objFilter).Split('#');

                    objResponse.IsSuccess = Convert.ToInt32(result[0]) > 0 ? true : false;
                    objResponse.ClientMessage = Convert.ToInt32(result[0]) > 0 ? "Success" : "Fail";
                    // Data keeps the second and third parts joined by '#'; a reply with fewer than
                    // three parts throws and is reported as a failure.
                    objResponse.Data = result[1] + "#" + result[2]; //return 3 values
                }
            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        #region Work Order - Allocate WO
        /// <summary>
        /// Work Order - Allocate WO
        /// </summary>
        /// <param name="objData">Request filter parameter</param>
        /// <returns></returns>
        public BaseResponse AllocateWO(string objData)
        {
            // Unlike the string-returning writes, this operation reports only success or failure
            // and never sets Data.
            BaseResponse objResponse = new BaseResponse();
            int returnValue = 0;
            try
            {
                AllocateWOFilter objFilter;
                using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(AllocateWOFilter));
                    objFilter = (AllocateWOFilter)ser.ReadObject(memoryStream);

                    WorkOrderBL objBusiness = new WorkOrderBL();
                    // The business layer returns an int, and any value greater than zero counts as
                    // a successful allocation.
                    returnValue = objBusiness.AllocateWO(objFilter);

                    // A zero or negative return yields IsSuccess false with ClientMessage "Fail"
                    // rather than an exception message.
                    objResponse.IsSuccess = returnValue > 0 ? true : false;
                    objResponse.ClientMessage = returnValue > 0 ? "Success" : "Fail";
                }
            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion
    }
}
