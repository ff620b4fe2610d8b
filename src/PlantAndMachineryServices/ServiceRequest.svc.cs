/*
 * Exposes the service-request operations as WCF endpoints. Each method builds its response object
 * and, where it takes a JSON string, deserializes it into a filter or header type. It then hands
 * the data to a fresh ServiceRequestBl and copies the result and a success flag onto the response.
 * The only shared state is the static connection string on DBConnectionBL, which the constructor
 * sets before any operation runs. Any exception thrown inside an operation's try block is caught
 * and reported as IsSuccess false, with the exception message in ClientMessage. Write operations
 * turn the business layer's return value, either an int or a '#'-separated string, into IsSuccess,
 * ClientMessage and, where present, Data.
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
using HighriseEntityFramework.ServiceRequest;
using HighriseEntityFramework;
namespace PlantAndMachineryServices
{
    /// <summary>
    /// Implements IServiceRequest; the class holds no fields of its own, so each operation depends
    /// only on its arguments and the static connection string.
    /// </summary>
    public class ServiceRequest : IServiceRequest
    {
        /// <summary>
        /// Runs for each service instance, so the connection string is set again every time an
        /// instance is created.
        /// </summary>
        public ServiceRequest()
        {
            // If the named connection string entry is missing, the indexer returns null and
            // ToString throws, so construction fails before any operation's try block can catch
            // it.
            DBConnectionBL.SetConnectionString = ConfigurationManager.ConnectionStrings["HighrisePlantandMachineryConnectionString"].ToString();
        }

        #region Get Maintenance Type dropdown list data
        /// <summary>
        /// Parameterless lookup for dropdown data; the business result is assigned as-is and
        /// success is reported whenever no exception occurs, even if the list is empty.
        /// </summary>
        public Maintenance_TypeListResponse GetMaintananceTypeList()
        {
            Maintenance_TypeListResponse objResponse = new Maintenance_TypeListResponse();
            // Everything that can fail sits inside the try block, so callers always get a response
            // object rather than a fault.
            try
            {
                ServiceRequestBl objBusiness = new ServiceRequestBl();
                objResponse.Result = objBusiness.GetMaintenanceTypeList();
                objResponse.IsSuccess = true;
                objResponse.ClientMessage = "Success";
            }
            catch (Exception ex)
            {
                // On failure Result keeps its default value and the caller learns of the problem
                // only through IsSuccess and the exception text.
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        #region  Get frequency type data dropdown
        public FrequencyListResponse GetFrequencyList()
        {
            FrequencyListResponse objResponse = new FrequencyListResponse();
            try
            {
                ServiceRequestBl objBusiness = new ServiceRequestBl();
                objResponse.Result = objBusiness.GetFrequencyList();
                objResponse.IsSuccess = true;
                objResponse.ClientMessage = "Success";
            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        #region  Get Service Request users list dropdown
        /// <summary>
        /// Same pattern as the other dropdown lookups: a new ServiceRequestBl per call, with
        /// success set only after the business call returns.
        /// </summary>
        public ServiceRequestUsersListResponse ServiceRequestUsersList()
        {
            ServiceRequestUsersListResponse objResponse = new ServiceRequestUsersListResponse();
            try
            {
                ServiceRequestBl objBusiness = new ServiceRequestBl();
                objResponse.Result = objBusiness.ServiceRequestUsersList();
                objResponse.IsSuccess = true;
                objResponse.ClientMessage = "Success";
            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        #region Service Request - Browse all Service Request
        /// <summary>
        /// Service Request - Get data for browse all Service Requests
        /// </summary>
        /// <param name="objData">Request filter parameter</param>
        /// <returns></returns>
        public ServiceRequestBrowseResponse GetServiceRequestBrowseData(string objData)
        {
            // Created before the try block so the catch branch can still fill in the failure
            // fields and return it.
            ServiceRequestBrowseResponse objResponse = new ServiceRequestBrowseResponse();
            try
            {
                ServiceRequestFilter objFilter;
                // The string is encoded as UTF-16 little-endian, which
                // DataContractJsonSerializer's JSON reader accepts; a null objData makes GetBytes
                // throw ArgumentNullException, which the catch turns into a failed response.
                using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    // The serializer is bound to ServiceRequestFilter, so the JSON member names
                    // must match that type's data contract; malformed JSON throws and is reported
                    // as a failure.
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(ServiceRequestFilter));
                    objFilter = (ServiceRequestFilter)ser.ReadObject(memoryStream);

                    ServiceRequestBl objBusiness = new ServiceRequestBl();
                    // The business call runs inside the using block, so the stream stays open
                    // until the browse list is returned.
                    objResponse.lstServiceRequestBrowse = objBusiness.GetServiceRequestBrowseData(objFilter);

                    // The count check guards the index below: an empty list gives a total of 0
                    // instead of an out-of-range exception, and a null list throws and is reported
                    // as a failure.
                    if (objResponse.lstServiceRequestBrowse.Count > 0)
                    {
                        // The overall total is read from the TOTAL_ROWS value of the first row, so
                        // every row must carry the same total; for example, 10 returned rows each
                        // with TOTAL_ROWS 57 give TotalRecordCount 57.
                        objResponse.TotalRecordCount = Convert.ToInt32(objResponse.lstServiceRequestBrowse[0].TOTAL_ROWS);
                    }
                    else
                    {
                        objResponse.TotalRecordCount = 0;
                    }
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

        #region Work Order - Get Process Service Request data
        /// <summary>
        /// Service Request - Get Process Service Request data
        /// </summary>
        /// <param name="ContractorId">PandM Contractor ID</param>
        /// <param name="IsApprove">0:Pending/Modify Service Requests, 1:Approved Service Requests</param>
        /// <returns></returns>
        public WOListResponse GetWOList(int ContractorId, int IsApprove)
        {
            WOListResponse objResponse = new WOListResponse();
            try
            {
                ServiceRequestBl objBusiness = new ServiceRequestBl();
                objResponse.Result = objBusiness.GetWOList(ContractorId, IsApprove);
                objResponse.IsSuccess = true;
                objResponse.ClientMessage = "Success";
            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        #region Service Request - delete Service Requests
        /// <summary>
        /// Service Request - delete Service Requests
        /// </summary>
        /// <param name="objData">Request filter parameter</param>
        /// <returns></returns>
        public BaseResponse DeleteServiceRequest(string objData)
        {
            BaseResponse objResponse = new BaseResponse();
            // Starts at 0, so any path that does not reach the business call leaves it
            // non-positive.
            int returnValue = 0;
            try
            {
                ServiceRequestDeleteFilter objFilter;
                using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(ServiceRequestDeleteFilter));
                    objFilter = (ServiceRequestDeleteFilter)ser.ReadObject(memoryStream);

                    ServiceRequestBl objBusiness = new ServiceRequestBl();
                    // The business layer reports the outcome as an int; only a value greater than
                    // zero counts as success.
                    returnValue = objBusiness.DeleteServiceRequest(objFilter);

                    // A return of 0 or a negative number is not an exception, so it yields
                    // IsSuccess false with ClientMessage "Fail" rather than an error message.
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

        #region Service Request - get ServiceRequestMaster_List
        /// <summary>
        /// Both integers are passed straight to the business layer without validation.
        /// </summary>
        public ServiceReqMasterListResponse GetServiceRequestMasterList(int GUID, int Equip_Id)
        {
            ServiceReqMasterListResponse objResponse = new ServiceReqMasterListResponse();
            try
            {
                ServiceRequestBl objBusiness = new ServiceRequestBl();
                objResponse.Result = objBusiness.GetServiceRequestMasterList(GUID, Equip_Id);
                objResponse.IsSuccess = true;
                objResponse.ClientMessage = "Success";
            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        #region Service Request - Create edit Service Request
        /// <summary>
        /// Insert/update Equipment Service data
        /// </summary>
        /// <param name="objData">Request filter parameter</param>
        /// <returns></returns>
        public BaseResponse SaveServiceRequest(string objData)
        {
            // Data is filled only on the normal path; a caught exception leaves it unset.
            BaseResponse objResponse = new BaseResponse();
            try
            {
                ServiceRequestHeader objFilter;
                using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(ServiceRequestHeader));
                    objFilter = (ServiceRequestHeader)ser.ReadObject(memoryStream);

                    ServiceRequestBl objBusiness = new ServiceRequestBl();
                    // The business layer returns a '#'-separated string whose first part is a
                    // status number and whose second part is passed back as Data; for example
                    // "12#ABC" splits into ["12", "ABC"].
                    string[] result = objBusiness.SaveServiceRequest(objFilter).Split('#');
                    // A non-numeric first part throws FormatException, and a string with no '#'
                    // makes result[1] below throw IndexOutOfRangeException; both become a failed
                    // response.
                    objResponse.IsSuccess = Convert.ToInt32(result[0]) > 0 ? true : false;
                    objResponse.ClientMessage = Convert.ToInt32(result[0]) > 0 ? "Success" : "Fail";
                    // Data is copied even when the status is not positive, so a "0#text" return
                    // gives IsSuccess false with Data "text".
                    objResponse.Data = result[1];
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

        #region Service Request - Approve/Modify Service Request
        /// <summary>
        /// Service Request - Approve/Modify Service Request
        /// </summary>
        /// <param name="objData">Request filter parameter</param>
        /// <returns></returns>
        public BaseResponse ApproveServiceRequest(string objData)
        {
            BaseResponse objResponse = new BaseResponse();
            try
            {
                ServiceRequestApproveFilter objFilter;
                using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(ServiceRequestApproveFilter));
                    objFilter = (ServiceRequestApproveFilter)ser.ReadObject(memoryStream);

                    ServiceRequestBl objBusiness = new ServiceRequestBl();
                    // Expects at least three '#'-separated parts: a status number followed by two
                    // values for the caller.
                    string[] result = objBusiness.ApproveServiceRequest(objFilter).Split('#');

                    objResponse.IsSuccess = Convert.ToInt32(result[0]) > 0 ? true : false;
                    objResponse.ClientMessage = Convert.ToInt32(result[0]) > 0 ? "Success" : "Fail";
                    // The two trailing values are rejoined with '#', so "5#A#B" yields Data "A#B";
                    // any parts after the third are dropped, and fewer than three parts throws and
                    // is reported as a failure.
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

        #region Service Request - Browse all Service Request Master
        /// <summary>
        /// Mirrors GetServiceRequestBrowseData but deserializes a ServiceRequestMasterFilter and
        /// calls the master browse query.
        /// </summary>
        public ServiceRequestBrowseMasterResponse GetServiceRequestMasterBrowseData(string objData)
        {
            ServiceRequestBrowseMasterResponse objResponse = new ServiceRequestBrowseMasterResponse();
            try
            {
                ServiceRequestMasterFilter objFilter;
                using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(ServiceRequestMasterFilter));
                    objFilter = (ServiceRequestMasterFilter)ser.ReadObject(memoryStream);

                    ServiceRequestBl objBusiness = new ServiceRequestBl();
                    objResponse.lstServiceRequestBrowse = objBusiness.GetServiceRequestMasterBrowseData(objFilter);

                    // An empty list gives a total of 0 without indexing; otherwise the first row's
                    // TOTAL_ROWS supplies the overall count.
                    if (objResponse.lstServiceRequestBrowse.Count > 0)
                    {
                        objResponse.TotalRecordCount = Convert.ToInt32(objResponse.lstServiceRequestBrowse[0].TOTAL_ROWS);
                    }
                    else
                    {
                        objResponse.TotalRecordCount = 0;
                    }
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

        #region Service Request - Save/Modify Service Request Master
        public BaseResponse SaveServiceRequestMaster(string objData)
        {
            BaseResponse objResponse = new BaseResponse();
            // Declared outside the try block but only read inside it, so its initial 0 never
            // reaches the response.
            int returnValue = 0;
            try
            {
                ServiceRequestMasterHeader objFilter;
                using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(ServiceRequestMasterHeader));
                    objFilter = (ServiceRequestMasterHeader)ser.ReadObject(memoryStream);

                    ServiceRequestBl objBusiness = new ServiceRequestBl();
                    // A positive int from the business layer means the save succeeded; no
                    // identifier is returned to the caller, unlike SaveServiceRequest.
                    returnValue = objBusiness.SaveServiceRequestMaster(objFilter);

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

        #region Service Request - Delete Service Request Master
        public BaseResponse DeleteServiceRequestMaster(string objData)
        {
            BaseResponse objResponse = new BaseResponse();
            int returnValue = 0;
            try
            {
                // Deserializes into the same ServiceRequestApproveFilter type used by
                // ApproveServiceRequest, so the delete request's JSON must follow that type's
                // contract.
                ServiceRequestApproveFilter objFilter;
                using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(ServiceRequestApproveFilter));
                    objFilter = (ServiceRequestApproveFilter)ser.ReadObject(memoryStream);

                    ServiceRequestBl objBusiness = new ServiceRequestBl();
                    // Success is decided by the returned count or status being greater than zero,
                    // the same rule as the other delete and save operations.
                    returnValue = objBusiness.DeleteServiceRequestMaster(objFilter);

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

        #region Service Request - Get Service Request Master Details
        /// <summary>
        /// Both IDs go unchanged to GetSRMDetails, and the result is returned as-is, including when
        /// it is empty.
        /// </summary>
        public ServiceReqMasterDetailsResponse GetSRMDetails(int SRMId, int GUID)
        {
            ServiceReqMasterDetailsResponse objResponse = new ServiceReqMasterDetailsResponse();
            try
            {
                ServiceRequestBl objBusiness = new ServiceRequestBl();
                objResponse.Result = objBusiness.GetSRMDetails(SRMId, GUID);
                objResponse.IsSuccess = true;
                objResponse.ClientMessage = "Success";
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
