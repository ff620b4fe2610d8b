/*
 * Exposes plant and machinery operations (material issues, logbooks, meter readings, work done and
 * tasks) as thin adapters over BusinessLogicLayer.OperationBL. The constructor loads the
 * connection string from configuration into DBConnectionBL before any method runs. Each method
 * creates a response envelope and, for string parameters, decodes a JSON payload into an entity.
 * It then calls a fresh OperationBL and sets IsSuccess and ClientMessage; a catch turns any
 * exception into a failed response. Write operations read a '#'-separated result string whose
 * first segment is an integer status. Browse reads take their total row count from the first
 * returned row.
 */
using System;
using System.Configuration;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace PlantAndMachineryServices
{
    /// <summary>
    /// Keeps no fields of its own; every method builds its own OperationBL, so calls share only the
    /// connection string set in the constructor.
    /// </summary>
    public class OperationServices : IOperationServices
    {
        /// <summary>
        /// Runs before any operation is served, so the business layer has a connection string
        /// before the first database call.
        /// </summary>
        public OperationServices()
        {
            // The value is assigned through the DBConnectionBL type rather than an instance, so
            // every OperationBL created later sees it. If the named entry is absent from
            // configuration, the indexer returns null, ToString throws, and construction fails
            // outside any catch.
            BusinessLogicLayer.DBConnectionBL.SetConnectionString = ConfigurationManager.ConnectionStrings["HighrisePlantandMachineryConnectionString"].ToString();
        }


        #region "Equipment Issue materials"

        /// <summary>
        /// Takes both keys as plain integers, with no JSON decoding, and returns the stock record
        /// the business layer finds for that store and material pair.
        /// </summary>
        public PlantAndMachineryServicesResponse.MaterialStockdetailsResponse GetMaterialDetails(int StoreNo, int MaterialNo)
        {
            PlantAndMachineryServicesResponse.MaterialStockdetailsResponse oMaterialStockdetailsResponse = new PlantAndMachineryServicesResponse.MaterialStockdetailsResponse();
            try
            {

                BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();
                // IsSuccess and ClientMessage are set only after this call returns. If it throws,
                // the response keeps whatever Result was before and reports failure instead.
                oMaterialStockdetailsResponse.Result = oOperationBL.GetMaterialStockdetails(StoreNo, MaterialNo);
                oMaterialStockdetailsResponse.IsSuccess = true;
                oMaterialStockdetailsResponse.ClientMessage = "Success";
            }
            catch (Exception ex)
            {
                oMaterialStockdetailsResponse.IsSuccess = false;
                // Read methods like this one return the full exception text, including the stack
                // trace, while the write methods below return only ex.Message.
                oMaterialStockdetailsResponse.ClientMessage = ex.ToString();
            }
            return oMaterialStockdetailsResponse;
        }

        /// <summary>
        /// Same envelope pattern as GetMaterialDetails, keyed by LibNo and MaterialNo instead of a
        /// store number.
        /// </summary>
        public PlantAndMachineryServicesResponse.MaterialCategoryFromMaterialResponse GetMaterialCateDetails(int LibNo, int MaterialNo)
        {
            PlantAndMachineryServicesResponse.MaterialCategoryFromMaterialResponse oMaterialCategoryFromMaterialResponse = new PlantAndMachineryServicesResponse.MaterialCategoryFromMaterialResponse();
            try
            {

                BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();
                // The category lookup is left entirely to OperationBL.GetMaterialCateDetails; this
                // layer does no filtering of its own.
                oMaterialCategoryFromMaterialResponse.Result = oOperationBL.GetMaterialCateDetails(LibNo, MaterialNo);
                oMaterialCategoryFromMaterialResponse.IsSuccess = true;
                oMaterialCategoryFromMaterialResponse.ClientMessage = "Success";
            }
            catch (Exception ex)
            {
                oMaterialCategoryFromMaterialResponse.IsSuccess = false;
                oMaterialCategoryFromMaterialResponse.ClientMessage = ex.ToString();
            }
            return oMaterialCategoryFromMaterialResponse;
        }




        #region "Material Issue"
        /// <summary>
        /// Expects strIssueMaterial to be JSON for an EquipmentMaterialIssueLst. It reports success
        /// or failure from the status code that the business layer returns in its result string.
        /// </summary>
        public PlantAndMachineryServicesResponse.BaseResponse InsertUpdateIssueMaterial(string strIssueMaterial)
        {
            PlantAndMachineryServicesResponse.BaseResponse oBaseResponse = new PlantAndMachineryServicesResponse.BaseResponse();
            try
            {
                string Result = "";

                // Encoding.Unicode produces UTF-16 little-endian bytes, which
                // DataContractJsonSerializer can read, so the string is passed through without
                // re-encoding to UTF-8.
                using (MemoryStream MS = new MemoryStream(Encoding.Unicode.GetBytes(strIssueMaterial)))
                {

                    // Malformed JSON or a shape that does not match the entity makes ReadObject
                    // throw, and the catch reports that as a failed response with the exception
                    // message.
                    HighriseEntityFramework.EquipmentMaterialIssueLst oEquipmentMaterialIssueLst = (HighriseEntityFramework.EquipmentMaterialIssueLst)new DataContractJsonSerializer(typeof(HighriseEntityFramework.EquipmentMaterialIssueLst)).ReadObject(MS);
                    BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();
                    Result = oOperationBL.InsertUpdateIssueMaterial(oEquipmentMaterialIssueLst);
                    // The business layer answers with a status code, optionally followed by '#'
                    // and a message. For example, "0#Stock not available" splits into ["0", "Stock
                    // not available"].
                    string[] val = Result.Split('#');
                    // A status above zero counts as success. Zero, a negative value, or a first
                    // segment that Convert.ToInt32 cannot parse (which throws and lands in the
                    // catch) counts as failure.
                    oBaseResponse.IsSuccess = Convert.ToInt32(val[0]) > 0 ? true : false;
                    // On failure the second segment becomes the client message. A non-positive
                    // status with no '#' makes val[1] throw, and the catch then reports that
                    // exception's message instead.
                    oBaseResponse.ClientMessage = Convert.ToInt32(val[0]) > 0 ? "Success" : val[1];
                }
            }
            catch (Exception ex)
            {
                oBaseResponse.IsSuccess = false;
                // Write operations expose only ex.Message, so callers see a short reason rather
                // than a stack trace.
                oBaseResponse.ClientMessage = ex.Message;
            }
            return oBaseResponse;
        }

        /// <summary>
        /// Decodes strdata as FilterData, passes it to the business layer for a page of issue
        /// records, and reports the overall row count next to that page.
        /// </summary>
        public PlantAndMachineryServicesResponse.EquipmentMaterialIssueBrowseResponse GetMaterialIssueBrowse(string strdata)
        {
            PlantAndMachineryServicesResponse.EquipmentMaterialIssueBrowseResponse oEquipmentMaterialIssueBrowseResponse = new PlantAndMachineryServicesResponse.EquipmentMaterialIssueBrowseResponse();
            try
            {

                using (MemoryStream MS = new MemoryStream(Encoding.Unicode.GetBytes(strdata)))
                {
                    // The same FilterData type drives every browse and logbook read below; only
                    // the OperationBL method that receives it differs.
                    HighriseEntityFramework.FilterData oFilterData = (HighriseEntityFramework.FilterData)new DataContractJsonSerializer(typeof(HighriseEntityFramework.FilterData)).ReadObject(MS);
                    BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();

                    oEquipmentMaterialIssueBrowseResponse.Result = oOperationBL.GetMaterialIssueBrowse(oFilterData);
                    // The total is read from the first row's TOTAL_ROWS rather than counted here.
                    // For example, a page of 10 rows whose first row has TOTAL_ROWS 57 reports 57,
                    // and an empty list reports 0. A null Result throws here, and the catch marks
                    // the response failed.
                    oEquipmentMaterialIssueBrowseResponse.TotalRecordCount = oEquipmentMaterialIssueBrowseResponse.Result.Count > 0 ? oEquipmentMaterialIssueBrowseResponse.Result[0].TOTAL_ROWS : 0;
                    oEquipmentMaterialIssueBrowseResponse.IsSuccess = true;
                    oEquipmentMaterialIssueBrowseResponse.ClientMessage = "Success";
                }

            }
            catch (Exception ex)
            {
                oEquipmentMaterialIssueBrowseResponse.IsSuccess = false;
                // A failure leaves Result and TotalRecordCount at whatever they held before the
                // exception, and callers should check IsSuccess first.
                oEquipmentMaterialIssueBrowseResponse.ClientMessage = ex.ToString();
            }
            return oEquipmentMaterialIssueBrowseResponse;
        }


        /// <summary>
        /// Unlike the insert, this takes JSON for a single EquipmentMaterialIssue rather than a
        /// list.
        /// </summary>
        public PlantAndMachineryServicesResponse.BaseResponse DeleteIssueMaterial(string strdata)
        {
            PlantAndMachineryServicesResponse.BaseResponse oBaseResponse = new PlantAndMachineryServicesResponse.BaseResponse();
            string Result = "";
            try
            {
                using (MemoryStream MS = new MemoryStream(Encoding.Unicode.GetBytes(strdata)))
                {

                    // Only the fields the business layer needs to identify the record matter here.
                    // Any other JSON members that match the contract are read but not checked.
                    HighriseEntityFramework.EquipmentMaterialIssue oEquipmentMaterialIssue = (HighriseEntityFramework.EquipmentMaterialIssue)new DataContractJsonSerializer(typeof(HighriseEntityFramework.EquipmentMaterialIssue)).ReadObject(MS);
                    BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();

                    Result = oOperationBL.DeleteIssueMaterial(oEquipmentMaterialIssue);
                    // Uses the same "status#message" convention as InsertUpdateIssueMaterial. For
                    // example, "1" alone yields success with ClientMessage "Success".
                    string[] val = Result.Split('#');
                    oBaseResponse.IsSuccess = Convert.ToInt32(val[0]) > 0 ? true : false;
                    // No Data is set on delete, so a successful response carries only IsSuccess
                    // and ClientMessage.
                    oBaseResponse.ClientMessage = Convert.ToInt32(val[0]) > 0 ? "Success" : val[1];
                }

            }
            catch (Exception ex)
            {
                oBaseResponse.IsSuccess = false;
                oBaseResponse.ClientMessage = ex.Message;
            }

            return oBaseResponse;
        }

        #endregion




        #endregion




        #region "Logbook"

        /// <summary>
        /// Decodes FilterData and returns the equipment list for the logbook screen. Unlike the
        /// browse reads, it sets no TotalRecordCount.
        /// </summary>
        public PlantAndMachineryServicesResponse.LogbookEquipmentListResponse GetLogbookEquipmentList(string strdata)
        {
            PlantAndMachineryServicesResponse.LogbookEquipmentListResponse oLogbookEquipmentListResponse = new PlantAndMachineryServicesResponse.LogbookEquipmentListResponse();
            try
            {

                using (MemoryStream MS = new MemoryStream(Encoding.Unicode.GetBytes(strdata)))
                {
                    HighriseEntityFramework.FilterData oFilterData = (HighriseEntityFramework.FilterData)new DataContractJsonSerializer(typeof(HighriseEntityFramework.FilterData)).ReadObject(MS);
                    BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();

                    // The returned collection is passed to the client as is, with no count or
                    // paging information added.
                    oLogbookEquipmentListResponse.Result = oOperationBL.GetLogbookEquipmentList(oFilterData);
                    oLogbookEquipmentListResponse.IsSuccess = true;
                    oLogbookEquipmentListResponse.ClientMessage = "Success";
                }

            }
            catch (Exception ex)
            {
                oLogbookEquipmentListResponse.IsSuccess = false;
                oLogbookEquipmentListResponse.ClientMessage = ex.ToString();
            }
            return oLogbookEquipmentListResponse;
        }

        /// <summary>
        /// Filter-driven lookup of a single equipment's logbook details, following the same decode,
        /// call and envelope steps as the other reads.
        /// </summary>
        public PlantAndMachineryServicesResponse.LogBookEquipmentDetailsResponse GetEquipmentDetails(string strdata)
        {
            PlantAndMachineryServicesResponse.LogBookEquipmentDetailsResponse oLogBookEquipmentDetailsResponse = new PlantAndMachineryServicesResponse.LogBookEquipmentDetailsResponse();
            try
            {

                using (MemoryStream MS = new MemoryStream(Encoding.Unicode.GetBytes(strdata)))
                {
                    HighriseEntityFramework.FilterData oFilterData = (HighriseEntityFramework.FilterData)new DataContractJsonSerializer(typeof(HighriseEntityFramework.FilterData)).ReadObject(MS);
                    BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();

                    // All selection happens inside OperationBL.GetEquipmentDetails using the
                    // decoded filter.
                    oLogBookEquipmentDetailsResponse.Result = oOperationBL.GetEquipmentDetails(oFilterData);
                    oLogBookEquipmentDetailsResponse.IsSuccess = true;
                    oLogBookEquipmentDetailsResponse.ClientMessage = "Success";
                }

            }
            catch (Exception ex)
            {
                oLogBookEquipmentDetailsResponse.IsSuccess = false;
                oLogBookEquipmentDetailsResponse.ClientMessage = ex.ToString();
            }

            return oLogBookEquipmentDetailsResponse;
        }

        /// <summary>
        /// Returns logbook entries for the filter without a total row count;
        /// GetLogBookBrowseDetails is the paged variant that adds one.
        /// </summary>
        public PlantAndMachineryServicesResponse.LogBookDetailsResponse GetLogBookDetails(string strdata)
        {
            PlantAndMachineryServicesResponse.LogBookDetailsResponse oLogBookDetailsResponse = new PlantAndMachineryServicesResponse.LogBookDetailsResponse();
            try
            {

                using (MemoryStream MS = new MemoryStream(Encoding.Unicode.GetBytes(strdata)))
                {
                    HighriseEntityFramework.FilterData oFilterData = (HighriseEntityFramework.FilterData)new DataContractJsonSerializer(typeof(HighriseEntityFramework.FilterData)).ReadObject(MS);
                    BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();

                    // Calls the same business method as GetLogBookExportData, so both return
                    // identical data for identical filters.
                    oLogBookDetailsResponse.Result = oOperationBL.GetLogbookEquipmentDetails(oFilterData);
                    oLogBookDetailsResponse.IsSuccess = true;
                    oLogBookDetailsResponse.ClientMessage = "Success";
                }
            }

            catch (Exception ex)
            {
                oLogBookDetailsResponse.IsSuccess = false;
                oLogBookDetailsResponse.ClientMessage = ex.ToString();
            }

            return oLogBookDetailsResponse;
        }


        #region "Equipment Logbook"

        #region "Insert/Update/Delete"

        /// <summary>
        /// Expects JSON for a LogBookList. Besides the success flag, it returns the second segment
        /// of the business result in Data.
        /// </summary>
        public PlantAndMachineryServicesResponse.BaseResponse InsertUpdateLogbook(string strdata)
        {
            PlantAndMachineryServicesResponse.BaseResponse oBaseResponse = new PlantAndMachineryServicesResponse.BaseResponse();
            string Result = "";
            try
            {
                using (MemoryStream MS = new MemoryStream(Encoding.Unicode.GetBytes(strdata)))
                {

                    // The whole list is decoded up front, so one malformed entry fails the entire
                    // request before the business layer is called.
                    HighriseEntityFramework.LogBookList oLogBookList = (HighriseEntityFramework.LogBookList)new DataContractJsonSerializer(typeof(HighriseEntityFramework.LogBookList)).ReadObject(MS);
                    BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();
                    Result = oOperationBL.InsertUpdateLogbook(oLogBookList);
                    string[] val = Result.Split('#');
                    // The status rule matches the material-issue writes: only a status above zero
                    // is a success.
                    oBaseResponse.IsSuccess = Convert.ToInt32(val[0]) > 0 ? true : false;
                    oBaseResponse.ClientMessage = Convert.ToInt32(val[0]) > 0 ? "Success" : val[1];
                    // Data carries the text after '#' whether or not the call succeeded. For
                    // example, "12#45" gives IsSuccess true, ClientMessage "Success" and Data
                    // "45", while "12" alone gives Data "0".
                    oBaseResponse.Data = val.Length > 1 ? val[1] : "0";
                }

            }
            catch (Exception ex)
            {
                oBaseResponse.IsSuccess = false;
                oBaseResponse.ClientMessage = ex.Message;
            }

            return oBaseResponse;
        }

        /// <summary>
        /// Takes the same LogBookList JSON shape as the insert/update call and passes it to
        /// OperationBL.DeleteLogbook.
        /// </summary>
        public PlantAndMachineryServicesResponse.BaseResponse DeleteLogbook(string strdata)
        {
            PlantAndMachineryServicesResponse.BaseResponse oBaseResponse = new PlantAndMachineryServicesResponse.BaseResponse();
            string Result = "";
            try
            {
                using (MemoryStream MS = new MemoryStream(Encoding.Unicode.GetBytes(strdata)))
                {

                    HighriseEntityFramework.LogBookList oLogBookList = (HighriseEntityFramework.LogBookList)new DataContractJsonSerializer(typeof(HighriseEntityFramework.LogBookList)).ReadObject(MS);
                    BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();
                    // The business layer decides which records the list identifies; this method
                    // only interprets the returned status string.
                    Result = oOperationBL.DeleteLogbook(oLogBookList);
                    string[] val = Result.Split('#');
                    oBaseResponse.IsSuccess = Convert.ToInt32(val[0]) > 0 ? true : false;
                    // Unlike InsertUpdateLogbook, no Data value is set, so the response carries
                    // only the flag and message.
                    oBaseResponse.ClientMessage = Convert.ToInt32(val[0]) > 0 ? "Success" : val[1];
                }

            }
            catch (Exception ex)
            {
                oBaseResponse.IsSuccess = false;
                oBaseResponse.ClientMessage = ex.Message;
            }

            return oBaseResponse;
        }

        #endregion


        #region "Meter readings"

        /// <summary>
        /// Decodes FilterData and returns meter readings recorded against logbook equipment. No
        /// total count is computed.
        /// </summary>
        public PlantAndMachineryServicesResponse.LogBookMeterReadingResponse GetLogbookEquipmentMeterDetails(string strdata)
        {
            PlantAndMachineryServicesResponse.LogBookMeterReadingResponse oLogBookMeterReadingResponse = new PlantAndMachineryServicesResponse.LogBookMeterReadingResponse();
            try
            {

                using (MemoryStream MS = new MemoryStream(Encoding.Unicode.GetBytes(strdata)))
                {
                    HighriseEntityFramework.FilterData oFilterData = (HighriseEntityFramework.FilterData)new DataContractJsonSerializer(typeof(HighriseEntityFramework.FilterData)).ReadObject(MS);
                    BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();

                    // The meter rows come straight from
                    // OperationBL.GetLogbookEquipmentMeterDetails with no post-processing.
                    oLogBookMeterReadingResponse.Result = oOperationBL.GetLogbookEquipmentMeterDetails(oFilterData);
                    oLogBookMeterReadingResponse.IsSuccess = true;
                    oLogBookMeterReadingResponse.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                oLogBookMeterReadingResponse.IsSuccess = false;
                oLogBookMeterReadingResponse.ClientMessage = ex.ToString();
            }

            return oLogBookMeterReadingResponse;
        }


        /// <summary>
        /// Returns work-done task rows for the filter through a LogBookWorkDoneResponse envelope.
        /// </summary>
        public PlantAndMachineryServicesResponse.LogBookWorkDoneResponse GetLogbookEquipmentTaskDetails(string strdata)
        {
            PlantAndMachineryServicesResponse.LogBookWorkDoneResponse oLogBookWorkDoneResponse = new PlantAndMachineryServicesResponse.LogBookWorkDoneResponse();
            try
            {

                using (MemoryStream MS = new MemoryStream(Encoding.Unicode.GetBytes(strdata)))
                {
                    HighriseEntityFramework.FilterData oFilterData = (HighriseEntityFramework.FilterData)new DataContractJsonSerializer(typeof(HighriseEntityFramework.FilterData)).ReadObject(MS);
                    BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();

                    // The same FilterData instance type is reused here, so a client can send one
                    // filter payload to both the meter and task reads.
                    oLogBookWorkDoneResponse.Result = oOperationBL.GetLogbookEquipmentTaskDetails(oFilterData);
                    oLogBookWorkDoneResponse.IsSuccess = true;
                    oLogBookWorkDoneResponse.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                oLogBookWorkDoneResponse.IsSuccess = false;
                oLogBookWorkDoneResponse.ClientMessage = ex.ToString();
            }

            return oLogBookWorkDoneResponse;
        }


        #endregion

        #region "Work Done"
        #region "Insert/Update/Delete"

        /// <summary>
        /// Saves a LogBookMeterReadingLst decoded from strdata and returns the status and any
        /// trailing value, using the same convention as InsertUpdateLogbook.
        /// </summary>
        public PlantAndMachineryServicesResponse.BaseResponse InsertUpdateLogbookMeterReading(string strdata)
        {
            PlantAndMachineryServicesResponse.BaseResponse oBaseResponse = new PlantAndMachineryServicesResponse.BaseResponse();
            string Result = "";
            try
            {
                using (MemoryStream MS = new MemoryStream(Encoding.Unicode.GetBytes(strdata)))
                {

                    HighriseEntityFramework.LogBookMeterReadingLst oLogBookMeterReadingLst = (HighriseEntityFramework.LogBookMeterReadingLst)new DataContractJsonSerializer(typeof(HighriseEntityFramework.LogBookMeterReadingLst)).ReadObject(MS);
                    BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();
                    // All persistence and validation of readings happens in the business layer;
                    // this layer only maps its result string.
                    Result = oOperationBL.InsertUpdateLogbookMeterReading(oLogBookMeterReadingLst);
                    string[] val = Result.Split('#');
                    oBaseResponse.IsSuccess = Convert.ToInt32(val[0]) > 0 ? true : false;
                    oBaseResponse.ClientMessage = Convert.ToInt32(val[0]) > 0 ? "Success" : val[1];
                    // Data defaults to "0" when the result has no '#' part. For example, "3"
                    // yields Data "0" and "3#18" yields Data "18".
                    oBaseResponse.Data = val.Length > 1 ? val[1] : "0";
                }

            }
            catch (Exception ex)
            {
                oBaseResponse.IsSuccess = false;
                oBaseResponse.ClientMessage = ex.Message;
            }

            return oBaseResponse;
        }

        /// <summary>
        /// Saves a LogBookWorkDoneLst decoded from strdata, following the same response rules as
        /// the meter-reading save above.
        /// </summary>
        public PlantAndMachineryServicesResponse.BaseResponse InsertUpdateLogbookWorkDone(string strdata)
        {
            PlantAndMachineryServicesResponse.BaseResponse oBaseResponse = new PlantAndMachineryServicesResponse.BaseResponse();
            string Result = "";
            try
            {
                using (MemoryStream MS = new MemoryStream(Encoding.Unicode.GetBytes(strdata)))
                {

                    HighriseEntityFramework.LogBookWorkDoneLst oLogBookWorkDoneLst = (HighriseEntityFramework.LogBookWorkDoneLst)new DataContractJsonSerializer(typeof(HighriseEntityFramework.LogBookWorkDoneLst)).ReadObject(MS);
                    BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();
                    // The whole decoded list goes to the business layer in one call, so the save
                    // is made through a single call with a single result string.
                    Result = oOperationBL.InsertUpdateLogbookWorkDone(oLogBookWorkDoneLst);
                    string[] val = Result.Split('#');
                    oBaseResponse.IsSuccess = Convert.ToInt32(val[0]) > 0 ? true : false;
                    oBaseResponse.ClientMessage = Convert.ToInt32(val[0]) > 0 ? "Success" : val[1];
                    // As with the other saves, a failed call also places its message text in Data,
                    // so Data alone does not show whether the save succeeded.
                    oBaseResponse.Data = val.Length > 1 ? val[1] : "0";
                }

            }
            catch (Exception ex)
            {
                oBaseResponse.IsSuccess = false;
                oBaseResponse.ClientMessage = ex.Message;
            }

            return oBaseResponse;
        }



        #endregion

        #endregion

        #endregion


        /// <summary>
        /// Paged logbook browse: decodes FilterData, fetches a page, and reports the total from the
        /// rows themselves.
        /// </summary>
        public PlantAndMachineryServicesResponse.LogBookDetailsResponse GetLogBookBrowseDetails(string strdata)
        {
            PlantAndMachineryServicesResponse.LogBookDetailsResponse oLogBookDetailsResponse = new PlantAndMachineryServicesResponse.LogBookDetailsResponse();
            try
            {

                using (MemoryStream MS = new MemoryStream(Encoding.Unicode.GetBytes(strdata)))
                {
                    HighriseEntityFramework.FilterData oFilterData = (HighriseEntityFramework.FilterData)new DataContractJsonSerializer(typeof(HighriseEntityFramework.FilterData)).ReadObject(MS);
                    BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();

                    oLogBookDetailsResponse.Result = oOperationBL.GetLogBookBrowseDetails(oFilterData);

                    // Uses the same first-row TOTAL_ROWS rule as GetMaterialIssueBrowse. An empty
                    // page reports 0 even if the filter itself was valid.
                    oLogBookDetailsResponse.TotalRecordCount = oLogBookDetailsResponse.Result.Count > 0 ? oLogBookDetailsResponse.Result[0].TOTAL_ROWS : 0;
                    oLogBookDetailsResponse.IsSuccess = true;
                    oLogBookDetailsResponse.ClientMessage = "Success";
                }
            }

            catch (Exception ex)
            {
                oLogBookDetailsResponse.IsSuccess = false;
                oLogBookDetailsResponse.ClientMessage = ex.ToString();
            }

            return oLogBookDetailsResponse;
        }


        /// <summary>
        /// Takes the equipment id directly and returns its current location record through an
        /// Equipment_LocationResponse.
        /// </summary>
        public PlantAndMachineryServicesResponse.Equipment_LocationResponse GetCurrentProjectByEquipmentId(int Equip_Id)
        {

            PlantAndMachineryServicesResponse.Equipment_LocationResponse oEquipment_LocationResponse = new PlantAndMachineryServicesResponse.Equipment_LocationResponse();
            try
            {
                BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();
                // Any database or lookup exception here is reported with ex.Message only, unlike
                // the other reads, which use ex.ToString().
                oEquipment_LocationResponse.Result = oOperationBL.GetCurrentProjectByEquipmentId(Equip_Id);


                oEquipment_LocationResponse.IsSuccess = true;
                oEquipment_LocationResponse.ClientMessage = "Success";
            }
            catch (Exception ex)
            {
                oEquipment_LocationResponse.IsSuccess = false;
                // This method does not return a stack trace to the client.
                oEquipment_LocationResponse.ClientMessage = ex.Message;
            }
            return oEquipment_LocationResponse;
        }

        /// <summary>
        /// Export path for logbook data. It decodes the same FilterData and calls the same business
        /// method as GetLogBookDetails.
        /// </summary>
        public PlantAndMachineryServicesResponse.LogBookDetailsResponse GetLogBookExportData(string strdata)
        {
            PlantAndMachineryServicesResponse.LogBookDetailsResponse oLogBookDetailsResponse = new PlantAndMachineryServicesResponse.LogBookDetailsResponse();
            try
            {

                using (MemoryStream MS = new MemoryStream(Encoding.Unicode.GetBytes(strdata)))
                {
                    HighriseEntityFramework.FilterData oFilterData = (HighriseEntityFramework.FilterData)new DataContractJsonSerializer(typeof(HighriseEntityFramework.FilterData)).ReadObject(MS);
                    BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();

                    // No paging count is set, so the exporter receives whatever rows the business
                    // layer returns for the filter.
                    oLogBookDetailsResponse.Result = oOperationBL.GetLogbookEquipmentDetails(oFilterData);
                    oLogBookDetailsResponse.IsSuccess = true;
                    oLogBookDetailsResponse.ClientMessage = "Success";
                }

            }
            catch (Exception ex)
            {
                oLogBookDetailsResponse.IsSuccess = false;
                oLogBookDetailsResponse.ClientMessage = ex.ToString();
            }

            return oLogBookDetailsResponse;
        }


    #region "Log Book Meter Details"
    #region " Fetching Details "
    /// <summary>
    /// Returns the meters allocated to an equipment within a project, keyed by the three integer
    /// arguments with no JSON decoding.
    /// </summary>
    public PlantAndMachineryServicesResponse.MeterDetailsListResponse GetEquipAllocatedMeterList(int Project_No, int Equip_Id, int GUID)
    {
        PlantAndMachineryServicesResponse.MeterDetailsListResponse oMeter_DetailsListResponse = new PlantAndMachineryServicesResponse.MeterDetailsListResponse();
        try
        {
            BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();
            // All three values go to the business layer unchanged; this layer does no range or
            // zero checks on them.
            oMeter_DetailsListResponse.Result = oOperationBL.GetEquipAllocatedMeterList(Project_No, Equip_Id, GUID);
            oMeter_DetailsListResponse.IsSuccess = true;
            oMeter_DetailsListResponse.ClientMessage = "Success";
        }
        catch (Exception ex)
        {
            oMeter_DetailsListResponse.IsSuccess = false;
            oMeter_DetailsListResponse.ClientMessage = ex.Message;
        }
        return oMeter_DetailsListResponse;
    }
    /// <summary>
    /// Fetches one meter allocation's details by its allocation id and GUID.
    /// </summary>
    public PlantAndMachineryServicesResponse.MeterDetailsResponse GetMeterDetails(int Meter_Allocation_Id, int GUID)
    {
        PlantAndMachineryServicesResponse.MeterDetailsResponse oMeter_DetailsResponse = new PlantAndMachineryServicesResponse.MeterDetailsResponse();
        try
        {
            BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();
            // The result envelope is filled only if the business call returns without throwing.
            oMeter_DetailsResponse.Result = oOperationBL.GetMeterDetails(Meter_Allocation_Id, GUID);
            oMeter_DetailsResponse.IsSuccess = true;
            oMeter_DetailsResponse.ClientMessage = "Success";
        }
        catch (Exception ex)
        {
            oMeter_DetailsResponse.IsSuccess = false;
            oMeter_DetailsResponse.ClientMessage = ex.Message;
        }
        return oMeter_DetailsResponse;

    }
    #endregion
    #endregion



    #region "Task Details"

    /// <summary>
    /// Returns a page of logbook tasks. PageIndex and PageSize pass straight through to the
    /// business layer, which applies them.
    /// </summary>
    public PlantAndMachineryServicesResponse.TaskDetailsResponse GetLogBookTaskList(int Project_No, int Equip_Id, int GUID, int Task_Status, string Task_Name, int PageIndex, int PageSize)
    {
        PlantAndMachineryServicesResponse.TaskDetailsResponse oTask_DetailsResponse = new PlantAndMachineryServicesResponse.TaskDetailsResponse();
        try
        {
            BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();
            // Task_Status and Task_Name are forwarded as given, and any filtering on them happens
            // below this layer.
            oTask_DetailsResponse.Result = oOperationBL.GetLogBookTaskList(Project_No, Equip_Id, GUID, Task_Status, Task_Name, PageIndex, PageSize);
            oTask_DetailsResponse.IsSuccess = true;
            oTask_DetailsResponse.ClientMessage = "Success";
        }
        catch (Exception ex)
        {
            oTask_DetailsResponse.IsSuccess = false;
            oTask_DetailsResponse.ClientMessage = ex.Message;
        }
        return oTask_DetailsResponse;

    }


    /// <summary>
    /// Looks up a single task for an equipment and reuses the list-shaped TaskDetailsResponse
    /// envelope.
    /// </summary>
    public PlantAndMachineryServicesResponse.TaskDetailsResponse GetTaskDetails(int Equip_Id, int Task_Id)
    {
        PlantAndMachineryServicesResponse.TaskDetailsResponse oTask_DetailsResponse = new PlantAndMachineryServicesResponse.TaskDetailsResponse();
        try
        {
            BusinessLogicLayer.OperationBL oOperationBL = new BusinessLogicLayer.OperationBL();
            // The same TaskDetailsResponse type as GetLogBookTaskList, so clients read Result the
            // same way for one task or many.
            oTask_DetailsResponse.Result = oOperationBL.GetTaskDetails(Equip_Id, Task_Id);
            oTask_DetailsResponse.IsSuccess = true;
            oTask_DetailsResponse.ClientMessage = "Success";
        }
        catch (Exception ex)
        {
            oTask_DetailsResponse.IsSuccess = false;
            // Like the other integer-keyed reads, this reports only ex.Message on failure.
            oTask_DetailsResponse.ClientMessage = ex.Message;
        }
        return oTask_DetailsResponse;
    }

    #endregion

        #endregion


}
}
