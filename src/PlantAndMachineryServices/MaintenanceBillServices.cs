/*
 * Exposes maintenance-bill operations that each take a JSON string and deserialize it with
 * DataContractJsonSerializer into a filter or header type. Each method passes that object to a
 * fresh MaintenanceBillBL and wraps the outcome in a response carrying IsSuccess and
 * ClientMessage. The constructor assigns a static connection string on DBConnectionBL before any
 * method can run. Every method catches all exceptions and returns a failure response instead of
 * throwing. The query methods report the full exception text, while save, approve and delete
 * report only the exception message.
 */
using BusinessLogicLayer;
using HighriseEntityFramework;
using HighriseEntityFramework.Bill;
using PlantAndMachineryServicesResponse;
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using System.Configuration;

namespace PlantAndMachineryServices
{
    /// <summary>
    /// Holds no instance state, so each call stands alone apart from the static connection string
    /// set at construction.
    /// </summary>
    public class MaintenanceBillServices : IMaintenanceBillServices
    {
        public MaintenanceBillServices()
        {
            // If the named connection string is absent, the indexer yields null and ToString
            // throws, so the service cannot be constructed at all.
            DBConnectionBL.SetConnectionString = ConfigurationManager.ConnectionStrings["HighrisePlantandMachineryConnectionString"].ToString();
        }
        #region Maintenance Bill
        public MaintenanceBillResponse GetMaintenanceBillData(string objData)
        {
            MaintenanceBillResponse responseData = new MaintenanceBillResponse();
            try
            {
                // The string is encoded as UTF-16; the serializer's JSON reader detects that
                // encoding from the bytes. A null objData throws inside the try block, and the
                // caller receives a failure response.
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    var serializer = new DataContractJsonSerializer(typeof(EquipmentRequestFilter));
                    var filterData = (EquipmentRequestFilter)serializer.ReadObject(ms);
                    MaintenanceBillBL objClass = new MaintenanceBillBL();
                    responseData.Result = objClass.GetMaintenanceBillData(filterData);
                    // Each row is expected to carry the unpaged total, so the first row supplies
                    // it. For example, a page of 10 rows whose TOTAL_ROWS is 57 reports 57. An
                    // empty list reports 0. A null Result throws here and becomes a failure
                    // response.
                    responseData.TotalRecordCount = responseData.Result.Count > 0 ? responseData.Result[0].TOTAL_ROWS : 0;
                    responseData.IsSuccess = true;
                    responseData.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                responseData.IsSuccess = false;
                // ex.ToString() includes the exception type and stack trace, not just the message.
                responseData.ClientMessage = ex.ToString();
            }
            return responseData;
        }
        public MaintenanceBillDetailsResponse GetMaintenanceBillDetailsData(string objData)
        {
            MaintenanceBillDetailsResponse responseData = new MaintenanceBillDetailsResponse();
            try
            {
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    var serializer = new DataContractJsonSerializer(typeof(EquipmentRequestFilter));
                    var filterData = (EquipmentRequestFilter)serializer.ReadObject(ms);
                    MaintenanceBillBL objClass = new MaintenanceBillBL();
                    // No TotalRecordCount is set for details, unlike the header query above.
                    responseData.Result = objClass.GetMaintenanceBillDetailsData(filterData);
                    responseData.IsSuccess = true;
                    responseData.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                responseData.IsSuccess = false;
                responseData.ClientMessage = ex.ToString();
            }
            return responseData;
        }
        public BaseResponse SaveMaintenanceBill(string objData)
        {
            BaseResponse responseData = new BaseResponse();
            // Only read inside the try block; the initial empty string is never used for the
            // response.
            string result = "";
            try
            {
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    // The whole bill is posted as one MBHeader object rather than a filter.
                    var serializer = new DataContractJsonSerializer(typeof(MBHeader));
                    var headerData = (MBHeader)serializer.ReadObject(ms);
                    MaintenanceBillBL objBL = new MaintenanceBillBL();
                    result = objBL.SaveMaintenanceBill(headerData);
                    // The business layer returns "<count>#<data>". For example, "3#abc" gives
                    // IsSuccess true, "Success" and Data "abc". "0#abc" gives "Fail". A string
                    // without '#' makes data[1] throw, and the catch returns that exception's
                    // message.
                    string[] data = result.Split('#');
                    // A non-numeric first part throws FormatException, which the catch reports as
                    // a failure.
                    responseData.IsSuccess = Convert.ToInt32(data[0]) > 0 ? true : false;
                    responseData.ClientMessage = Convert.ToInt32(data[0]) > 0 ? "Success" : "Fail";
                    responseData.Data = data[1];
                }
            }
            catch (Exception ex)
            {
                responseData.IsSuccess = false;
                responseData.ClientMessage = ex.Message;
            }
            return responseData;
        }
        public MaintenanceBillBrowseResponse GetMaintenanceBillDataForBrowse(string objData)
        {
            MaintenanceBillBrowseResponse responseData = new MaintenanceBillBrowseResponse();
            try
            {
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    var serializer = new DataContractJsonSerializer(typeof(MBBrowseFilter));
                    var filterData = (MBBrowseFilter)serializer.ReadObject(ms);
                    MaintenanceBillBL objClass = new MaintenanceBillBL();
                    responseData.Result = objClass.GetMaintenanceBillDataForBrowse(filterData);
                    // Same paging rule as the header query: the total comes from the first row's
                    // TOTAL_ROWS, or 0 when no rows return.
                    responseData.TotalRecordCount = responseData.Result.Count > 0 ? responseData.Result[0].TOTAL_ROWS : 0;
                    responseData.IsSuccess = true;
                    responseData.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                responseData.IsSuccess = false;
                responseData.ClientMessage = ex.ToString();
            }
            return responseData;
        }
        public MaintenanceBillDetailsServiceRequestResponse GetMaintenanceBillDetailsDataForBrowse(string objData)
        {
            MaintenanceBillDetailsServiceRequestResponse responseData = new MaintenanceBillDetailsServiceRequestResponse();
            try
            {
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    var serializer = new DataContractJsonSerializer(typeof(MBBrowseDetailsFilter));
                    var filterData = (MBBrowseDetailsFilter)serializer.ReadObject(ms);
                    MaintenanceBillBL objClass = new MaintenanceBillBL();
                    // No total count is computed for this browse-details result.
                    responseData.Result = objClass.GetMaintenanceBillDetailsDataForBrowse(filterData);

                    responseData.IsSuccess = true;
                    responseData.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                responseData.IsSuccess = false;
                responseData.ClientMessage = ex.ToString();
            }
            return responseData;
        }
        public MaintenanceBillItemResponse GetMaintenanceBillItemData(string objData)
        {
            MaintenanceBillItemResponse responseData = new MaintenanceBillItemResponse();
            try
            {
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    var serializer = new DataContractJsonSerializer(typeof(MBBrowseDetailsItemFilter));
                    var filterData = (MBBrowseDetailsItemFilter)serializer.ReadObject(ms);
                    MaintenanceBillBL objClass = new MaintenanceBillBL();
                    // Item lookups use their own MBBrowseDetailsItemFilter, and the list is
                    // returned as given.
                    responseData.Result = objClass.GetMaintenanceBillItemData(filterData);
                    responseData.IsSuccess = true;
                    responseData.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                responseData.IsSuccess = false;
                responseData.ClientMessage = ex.ToString();
            }
            return responseData;
        }
        /// <summary>
        /// Shares ApproveDeleteBillFilter with DeleteBill, so one JSON shape serves both calls.
        /// </summary>
        public BaseResponse ApproveBill(string objData)
        {
            BaseResponse responseData = new BaseResponse();
            try
            {
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    var serializer = new DataContractJsonSerializer(typeof(ApproveDeleteBillFilter));
                    var filterData = (ApproveDeleteBillFilter)serializer.ReadObject(ms);
                    MaintenanceBillBL objBL = new MaintenanceBillBL();
                    string result = objBL.ApproveBill(filterData);
                    // The result needs at least three '#'-separated parts; fewer parts make
                    // data[2] throw, which is reported as a failure.
                    string[] data = result.Split('#');
                    responseData.IsSuccess = Convert.ToInt32(data[0]) > 0 ? true : false;
                    responseData.ClientMessage = Convert.ToInt32(data[0]) > 0 ? "Success" : "Fail";
                    // Drops the numeric first part and rejoins the other two with '#'. For
                    // example, "1#X#Y" yields Data "X#Y". Any parts after the third are discarded.
                    responseData.Data = data[1] + "#" + data[2];
                }
            }
            catch (Exception ex)
            {
                responseData.IsSuccess = false;
                responseData.ClientMessage = ex.Message;
            }
            return responseData;
        }
        public BaseResponse DeleteBill(string objData)
        {
            BaseResponse responseData = new BaseResponse();
            int result = 0;
            try
            {
                using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    var serializer = new DataContractJsonSerializer(typeof(ApproveDeleteBillFilter));
                    var filterData = (ApproveDeleteBillFilter)serializer.ReadObject(ms);
                    MaintenanceBillBL objBL = new MaintenanceBillBL();
                    result = objBL.DeleteBill(filterData);
                    // The business layer returns a count here instead of a delimited string. Any
                    // positive value means success; zero or negative means "Fail". Data is left
                    // unset in both cases.
                    responseData.IsSuccess = result > 0 ? true : false;
                    responseData.ClientMessage = result > 0 ? "Success" : "Fail";
                }
            }
            catch (Exception ex)
            {
                responseData.IsSuccess = false;
                // Uses only ex.Message, matching SaveMaintenanceBill and ApproveBill.
                responseData.ClientMessage = ex.Message;
            }
            return responseData;
        }
        #endregion
    }
}
