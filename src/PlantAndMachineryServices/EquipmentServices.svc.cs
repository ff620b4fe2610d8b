/*
 * Exposes equipment operations as service methods: groups, equipment records, manufacturers,
 * policies, meters, GRN and ERN allocation, tracking and lookups. Each method builds a response
 * object, calls a new EquipmentBL and sets IsSuccess and ClientMessage. Methods taking a string
 * parse it as JSON with DataContractJsonSerializer into the entity or filter for that call;
 * methods taking integers pass them straight through. The constructor sets the static
 * DBConnectionBL connection string that the business layer relies on. Saves and deletes judge
 * success from the business return: a positive integer, a '#'-delimited string whose first part is
 * positive, or a non-empty list. Every operation method catches all exceptions and returns the
 * message with IsSuccess false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;

using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Text;
using System.Web;
using System.IO;
using PlantAndMachineryServicesResponse;
using BusinessLogicLayer;
using System.Configuration;
using HighriseEntityFramework;

using HighriseEntityFramework.Master;

namespace PlantAndMachineryServices
{
    public class EquipmentServices : IEquipmentServices
    {
        /*Constructor*/
        public EquipmentServices()
        {
            // Each new service instance rewrites the process-wide DBConnectionBL setting from
            // configuration. A missing entry makes the indexer return null, so ToString throws
            // during construction, before any try/catch can report it.
            DBConnectionBL.SetConnectionString = ConfigurationManager.ConnectionStrings["HighrisePlantandMachineryConnectionString"].ToString();
        }
       
        #region SaveEqiupmentGroup
        public BaseResponse SaveEqiupmentGroup(string objData)
        {
            BaseResponse objCR = new BaseResponse();
            // Output starts at 0 so it is defined before the try; it is read only after the
            // business call has assigned it.
            int Output = 0;
            try
            {
                // Unicode here means UTF-16 little-endian, and DataContractJsonSerializer reads
                // that encoding from the stream. A null or malformed objData throws inside the try
                // and comes back as a failed response.
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    Equipment_Group _objEq_Group = (Equipment_Group)(new DataContractJsonSerializer(typeof(Equipment_Group))).ReadObject(_objStream);
                    EquipmentBL obj = new EquipmentBL();
                    Output = obj.SaveEqiupmentGroup(_objEq_Group);
                    // A positive return counts as success. Zero or a negative value gives
                    // IsSuccess false and "Fail" rather than an exception, and Data is set to an
                    // empty string on this path.
                    objCR.IsSuccess = (Output > 0) ? true : false;
                    objCR.ClientMessage = (Output > 0) ? "Success" : "Fail";
                    objCR.Data = "";
                }
            }
            catch (Exception ex)
            {
                objCR.IsSuccess = false;
                objCR.ClientMessage = ex.Message;
            }
            return objCR;
        }

        #endregion  SaveEqiupmentGroup

        #region GetAllEquipmentGroup

        public EquipmentDetailsResponse GetAllEquipmentGroup(string objData)
        {

            EquipmentDetailsResponse objClient = new EquipmentDetailsResponse();
            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    // The same EquipmentGroupFilter type feeds both this method and
                    // GetAllEquipmentDeails_Bygroup. The list is returned as it comes back.
                    EquipmentGroupFilter _objFilter = (EquipmentGroupFilter)(new DataContractJsonSerializer(typeof(EquipmentGroupFilter))).ReadObject(_objStream);
                    EquipmentBL obj = new EquipmentBL();
                    objClient.lstEquipment_Group  = obj.GetAllEquipmentGroup(_objFilter);
                    // IsSuccess true means the call returned without throwing; it says nothing
                    // about whether any groups were found.
                    objClient.IsSuccess = true;
                    objClient.ClientMessage = "Success";
                   
                }


            }
            catch (Exception ex)
            {

                objClient.IsSuccess = false;
                objClient.ClientMessage = ex.Message;
            }


            return objClient;
        }

        #endregion GetAllEquipmentGroup

        #region GetAllEquipmentDeails_Bygroup

        /// <summary>
        /// Returns asset details for the group chosen by the filter. Because the filter type
        /// matches GetAllEquipmentGroup's, one client-side filter object can drive both calls.
        /// </summary>
        public EquipmentAssetDetailsResponse GetAllEquipmentDeails_Bygroup(string objData)
        {

            EquipmentAssetDetailsResponse objClient = new EquipmentAssetDetailsResponse();
            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    EquipmentGroupFilter _objFilter = (EquipmentGroupFilter)(new DataContractJsonSerializer(typeof(EquipmentGroupFilter))).ReadObject(_objStream);
                    EquipmentBL obj = new EquipmentBL();
                    objClient.lstEquipment_AssetDetils = obj.GetAllEquipmentDeails_Bygroup(_objFilter);

                    objClient.IsSuccess = true;
                    objClient.ClientMessage = "Success";

                }


            }
            catch (Exception ex)
            {

                objClient.IsSuccess = false;
                objClient.ClientMessage = ex.Message;
            }


            return objClient;
        }

        #endregion GetAllEquipmentDeails_Bygroup

        #region DeleteEquipmentGroup
        public BaseResponse DeleteEquipmentGroup(string objData)
        {
            BaseResponse objCR = new BaseResponse();
            int Output = 0;
            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    Equipment_Group _objEq_Group = (Equipment_Group)(new DataContractJsonSerializer(typeof(Equipment_Group))).ReadObject(_objStream);
                    EquipmentBL obj = new EquipmentBL();
                    // Deletion takes the whole Equipment_Group JSON, not just a key, and success
                    // again means the business layer returned a positive number. Data is not
                    // assigned on this path.
                    Output = obj.DeleteEquipmentGroup(_objEq_Group);
                    objCR.IsSuccess = (Output > 0) ? true : false;
                    objCR.ClientMessage = (Output > 0) ? "Success" : "Fail";
                }
            }
            catch (Exception ex)
            {
                objCR.IsSuccess = false;
                objCR.ClientMessage = ex.Message;
            }
            return objCR;
        }

        #endregion  DeleteEquipmentGroup


        #region GetComapnyList
        /* Method to Get Company List*/
        public ComapnyListResponse GetComapnyList(int GUID)
        {
            ComapnyListResponse objClient = new ComapnyListResponse();
            try
            {
                EquipmentBL obj = new EquipmentBL();
                // The GUID arrives as an integer argument rather than JSON, so there is no
                // deserialization step; the list from the business layer is returned unchanged.
                objClient.lstComapnyList = obj.GetComapnyList(GUID);              
                objClient.IsSuccess = true;
                objClient.ClientMessage = "Success";
             }
            catch (Exception ex)
            {

                objClient.IsSuccess = false;
                objClient.ClientMessage = ex.Message;
            }


            return objClient;
        }
        #endregion

        #region GetAsset_List
        /* Method to Get Asset List*/
        public Asset_ListResponse GetAsset_List(int Company_No)
        {
            Asset_ListResponse objClient = new Asset_ListResponse();
            try
            {
                EquipmentBL obj = new EquipmentBL();
                // Company_No selects which company's asset list is fetched. The value is passed on
                // without checks, so how 0 or an unknown number behaves depends entirely on
                // EquipmentBL.
                objClient.lstAsset_List = obj.GetAsset_List(Company_No);
                objClient.IsSuccess = true;
                objClient.ClientMessage = "Success";
            }
            catch (Exception ex)
            {

                objClient.IsSuccess = false;
                objClient.ClientMessage = ex.Message;
            }


            return objClient;
        }
        #endregion


        #region DeleteEquipmentMaster
        public BaseResponse DeleteEquipmentMaster(string objData)
        {
            BaseResponse objCR = new BaseResponse();
            int Output = 0;
            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    Equipment_Master _objEquipment = (Equipment_Master)(new DataContractJsonSerializer(typeof(Equipment_Master))).ReadObject(_objStream);
                    EquipmentBL obj = new EquipmentBL();
                    // Deleting equipment takes the full Equipment_Master JSON. The integer return
                    // decides the outcome, and any value above 0 is treated as success.
                    Output = obj.DeleteEquipmentMaster(_objEquipment);
                    objCR.IsSuccess = (Output > 0) ? true : false;
                    objCR.ClientMessage = (Output > 0) ? "Success" : "Fail";
                }
            }
            catch (Exception ex)
            {
                objCR.IsSuccess = false;
                objCR.ClientMessage = ex.Message;
            }
            return objCR;
        }

        #endregion  DeleteEquipmentMaster


        #region SaveEquipment_Master
        public BaseResponse SaveEquipment_Master(string objData)
        {
            BaseResponse objCR = new BaseResponse();
            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    Equipment_Master _objEquipment = (Equipment_Master)(new DataContractJsonSerializer(typeof(Equipment_Master))).ReadObject(_objStream);
                    EquipmentBL obj = new EquipmentBL();

                    // SaveEquipment_Master returns "status#value", and only the first two parts
                    // are used. For example "1#58" gives IsSuccess true and Data "58", while
                    // "0#58" gives "Fail" with Data still "58". A string without '#' makes
                    // RetVal[1] throw, and a non-numeric status makes Convert.ToInt32 throw; both
                    // end in the catch.
                    string[] RetVal = obj.SaveEquipment_Master(_objEquipment).Split('#');
                   
                    objCR.IsSuccess = (Convert.ToInt32(RetVal[0]) > 0) ? true : false;
                    objCR.ClientMessage = (Convert.ToInt32(RetVal[0]) > 0) ? "Success" : "Fail";
                    objCR.Data = RetVal[1];
                }

            }
            catch (Exception ex)
            {
                objCR.IsSuccess = false;
                objCR.ClientMessage = ex.Message;
            }
            return objCR;
        }
        #endregion SaveEquipment_Master


        #region SaveManufacturer
        public BaseResponse SaveManufacturer(string objData)
        {
            BaseResponse objCR = new BaseResponse();
            int Output = 0;
            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    Manufacturer_List _objManufacturer = (Manufacturer_List)(new DataContractJsonSerializer(typeof(Manufacturer_List))).ReadObject(_objStream);
                    EquipmentBL obj = new EquipmentBL();
                    // One Manufacturer_List object is saved per call. A positive integer from the
                    // business layer means success; otherwise the response says "Fail" without any
                    // exception message.
                    Output = obj.SaveManufacturer(_objManufacturer);
                    objCR.IsSuccess = (Output > 0) ? true : false;
                    objCR.ClientMessage = (Output > 0) ? "Success" : "Fail";
                    objCR.Data = "";
                }
            }
            catch (Exception ex)
            {
                objCR.IsSuccess = false;
                objCR.ClientMessage = ex.Message;
            }
            return objCR;
        }

        #endregion  SaveManufacturer

        #region  GetEquipmentDetails
        public Equipment_DetailsSummaryResponse GetEquipmentDetails(string objData)
        {

            Equipment_DetailsSummaryResponse objClient = new Equipment_DetailsSummaryResponse();
            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    // The request is read as an EquipmentAllocation, which then serves as the
                    // filter for the details query.
                    EquipmentAllocation _objfilter = (EquipmentAllocation)(new DataContractJsonSerializer(typeof(EquipmentAllocation))).ReadObject(_objStream);
                    EquipmentBL obj = new EquipmentBL();
                    // The business result goes through
                    // ObjectSerilizer.ConvertToType<Equipment_DetailsSummary> to become the list
                    // type the response exposes.
                    objClient.lstEquipment_DetailsSummary = ObjectSerilizer.ConvertToType<Equipment_DetailsSummary>(obj.GetEquipmentDetails(_objfilter));
                    objClient.IsSuccess = true;
                    objClient.ClientMessage = "Success";

                }


            }
            catch (Exception ex)
            {

                // A failure in deserialization, the query or the conversion step lands here, with
                // the exception's message as ClientMessage.
                objClient.IsSuccess = false;
                objClient.ClientMessage = ex.Message;
            }


            return objClient;
        }

        #endregion  GetEquipmentDetails

        #region GetGrnAllocationData
        public GrnAllocationDataResponse GetGrnAllocationData(string objData)
        {

            GrnAllocationDataResponse objClient = new GrnAllocationDataResponse();
            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    GrnAllocationFilter _objFilter = (GrnAllocationFilter)(new DataContractJsonSerializer(typeof(GrnAllocationFilter))).ReadObject(_objStream);
                    EquipmentBL obj = new EquipmentBL();

                    // The GRN allocation rows are returned as they come back. Unlike the tracking
                    // and policy reads, no TotalRecordCount is set.
                    objClient.lstGrnAllocationData = obj.GetGrnAllocationData(_objFilter);
                    objClient.IsSuccess = true;
                    objClient.ClientMessage = "Success";

                }


            }
            catch (Exception ex)
            {

                objClient.IsSuccess = false;
                objClient.ClientMessage = ex.Message;
            }


            return objClient;
        }

        #endregion  GetGrnAllocationData


        #region SaveErnAllocation
        /// <summary>
        /// Returns SaveErnAllocationResponse instead of BaseResponse so the saved ERN rows travel
        /// back along with the status.
        /// </summary>
        public SaveErnAllocationResponse SaveErnAllocation(string objData)
        {
            SaveErnAllocationResponse objCR = new SaveErnAllocationResponse();
            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    ERNAllocationList _objErn = (ERNAllocationList)(new DataContractJsonSerializer(typeof(ERNAllocationList))).ReadObject(_objStream);
                    EquipmentBL obj = new EquipmentBL();
                    // Success is judged by the list SaveErnAllocation returns, not by a status
                    // code: one or more rows gives "Success" and an empty list gives "Fail". A
                    // null list throws on Count and is reported through the catch.
                    objCR.lstErnData = obj.SaveErnAllocation(_objErn);
                    objCR.IsSuccess = (objCR.lstErnData.Count > 0) ? true : false;
                    objCR.ClientMessage = (objCR.lstErnData.Count > 0) ? "Success" : "Fail";
                    objCR.Data = "";
                }
            }
            catch (Exception ex)
            {
                // If deserialization or the save throws, this method never assigns lstErnData, so
                // IsSuccess false and the message are the only outcome.
                objCR.IsSuccess = false;
                objCR.ClientMessage = ex.Message;
            }
            return objCR;
        }

        #endregion  SaveErnAllocation

        #region GetPolicyMasterData
        /* Method to Get GetPolicyMasterData*/
        public PolicymasterDataResponse GetPolicyMasterData(int GUID)
        {
            PolicymasterDataResponse objClient = new PolicymasterDataResponse();
            try
            {
                EquipmentBL obj = new EquipmentBL();
              
                // Policy master data is read by GUID with no paging, and an empty list still
                // returns "Success".
                objClient.lstPolicymasterData = obj.GetPolicyMasterData(GUID);
                objClient.IsSuccess = true;
                objClient.ClientMessage = "Success";
            }
            catch (Exception ex)
            {

                objClient.IsSuccess = false;
                objClient.ClientMessage = ex.Message;
            }


            return objClient;
        }
        #endregion

        #region GetEquipmentPolicyDetails
        /// <summary>
        /// Paged read of one equipment item's policy rows. The three integers arrive directly as
        /// parameters rather than as JSON.
        /// </summary>
        public PolicyDetailsDataResponse GetEquipmentPolicyDetails(int EqupId, int PageIndex, int PageSize)
        {
            PolicyDetailsDataResponse objClient = new PolicyDetailsDataResponse();
            try
            {
                EquipmentBL obj = new EquipmentBL();

                // PageIndex and PageSize go straight to the business layer, and the response total
                // comes from TOTAL_ROWS on the first row. For example, a page of 10 rows out of 37
                // matches gives TotalRecordCount 37; an empty page gives 0.
                objClient.lstPolicyDetailsData = obj.GetEquipmentPolicyDetails( EqupId,  PageIndex,  PageSize);
                objClient.TotalRecordCount = objClient.lstPolicyDetailsData.Count > 0 ? objClient.lstPolicyDetailsData[0].TOTAL_ROWS : 0;
                objClient.IsSuccess = true;
                objClient.ClientMessage = "Success";
            }
            catch (Exception ex)
            {

                objClient.IsSuccess = false;
                objClient.ClientMessage = ex.Message;
            }


            return objClient;
        }

        #endregion  GetEquipmentPolicyDetails

        #region SavePolicyDetails
        public BaseResponse SavePolicyDetails(string objData)
        {
            BaseResponse objCR = new BaseResponse();

            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    PolicyDetails _objPolicy = (PolicyDetails)(new DataContractJsonSerializer(typeof(PolicyDetails))).ReadObject(_objStream);
                    EquipmentBL obj = new EquipmentBL();
                    // Follows the same "status#value" convention as SaveEquipment_Master: the
                    // first part decides success and the second becomes Data. The string needs at
                    // least one '#', or the indexing throws into the catch.
                    string[] RetVal = obj.SavePolicyDetails(_objPolicy).Split('#');
                    
                    objCR.IsSuccess = (Convert.ToInt32(RetVal[0]) > 0) ? true : false;
                    objCR.ClientMessage = (Convert.ToInt32(RetVal[0]) > 0) ? "Success" : "Fail";
                    objCR.Data = RetVal[1];

                }
            }
            catch (Exception ex)
            {
                objCR.IsSuccess = false;
                objCR.ClientMessage = ex.Message;
            }
            return objCR;
        }
        #endregion SavePolicyDetails

        #region DeletePolicyDetails
        public BaseResponse DeletePolicyDetails(string objData)
        {
            BaseResponse objCR = new BaseResponse();
            int Output = 0;
            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    PolicyDetails _objPolicy = (PolicyDetails)(new DataContractJsonSerializer(typeof(PolicyDetails))).ReadObject(_objStream);
                    EquipmentBL obj = new EquipmentBL();
                    // As with the other deletes, the full PolicyDetails JSON is sent and a
                    // positive integer return means success.
                    Output = obj.DeletePolicyDetails(_objPolicy);
                    objCR.IsSuccess = (Output > 0) ? true : false;
                    objCR.ClientMessage = (Output > 0) ? "Success" : "Fail";
                }
            }
            catch (Exception ex)
            {
                objCR.IsSuccess = false;
                objCR.ClientMessage = ex.Message;
            }
            return objCR;
        }

        #endregion  DeletePolicyDetails

        #region GetMeterMasterData
        /* Method to Get GetMeterMasterData*/
        public MetermasterDataResponse GetMeterMasterData(int GUID)
        {
            MetermasterDataResponse objClient = new MetermasterDataResponse();
            try
            {
                EquipmentBL obj = new EquipmentBL();

                // The response member is named lsMeterMasterData, not the lst prefix used
                // elsewhere, so clients must read that exact name.
                objClient.lsMeterMasterData = obj.GetMeterMasterData(GUID);
                objClient.IsSuccess = true;
                objClient.ClientMessage = "Success";
            }
            catch (Exception ex)
            {

                objClient.IsSuccess = false;
                objClient.ClientMessage = ex.Message;
            }


            return objClient;
        }
        #endregion

        #region GetEquipmentMeterDetails
        /// <summary>
        /// Paged read of meter allocations for one equipment item. It mirrors
        /// GetEquipmentPolicyDetails in both its parameters and its total-count handling.
        /// </summary>
        public MeterDetailsDataResponse GetEquipmentMeterDetails(int EqupId, int PageIndex, int PageSize)
        {
            MeterDetailsDataResponse objClient = new MeterDetailsDataResponse();
            try
            {
                EquipmentBL obj = new EquipmentBL();

                objClient.lstMeterAllocationData = obj.GetEquipmentMeterDetails(EqupId, PageIndex, PageSize);
                // TotalRecordCount reads TOTAL_ROWS from the first row; with no rows it stays 0
                // instead of indexing an empty list.
                objClient.TotalRecordCount = objClient.lstMeterAllocationData.Count > 0 ? objClient.lstMeterAllocationData[0].TOTAL_ROWS : 0;
                objClient.IsSuccess = true;
                objClient.ClientMessage = "Success";
            }
            catch (Exception ex)
            {

                objClient.IsSuccess = false;
                objClient.ClientMessage = ex.Message;
            }


            return objClient;
        }

        #endregion  GetEquipmentMeterDetails

        #region SaveMeterDetails
        public BaseResponse SaveMeterDetails(string objData)
        {
            BaseResponse objCR = new BaseResponse();
            int Output = 0;
            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    MeterAllocation _objAllocation = (MeterAllocation)(new DataContractJsonSerializer(typeof(MeterAllocation))).ReadObject(_objStream);
                    EquipmentBL obj = new EquipmentBL();
                    // Meter allocations use the integer-count convention, and Data is set to an
                    // empty string on this path.
                    Output = obj.SaveMeterDetails(_objAllocation);
                    objCR.IsSuccess = (Output > 0) ? true : false;
                    objCR.ClientMessage = (Output > 0) ? "Success" : "Fail";
                    objCR.Data = "";
                }
            }
            catch (Exception ex)
            {
                objCR.IsSuccess = false;
                objCR.ClientMessage = ex.Message;
            }
            return objCR;
        }
        #endregion SaveMeterDetails

        #region DeleteMeterDetails
        public BaseResponse DeleteMeterDetails(string objData)
        {
            BaseResponse objCR = new BaseResponse();
            int Output = 0;
            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    // Save and delete both deserialize a MeterAllocation, so the client sends the
                    // same JSON shape for either call.
                    MeterAllocation _objAllocation = (MeterAllocation)(new DataContractJsonSerializer(typeof(MeterAllocation))).ReadObject(_objStream);
                    EquipmentBL obj = new EquipmentBL();
                    Output = obj.DeleteMeterDetails(_objAllocation);
                    objCR.IsSuccess = (Output > 0) ? true : false;
                    objCR.ClientMessage = (Output > 0) ? "Success" : "Fail";
                }
            }
            catch (Exception ex)
            {
                objCR.IsSuccess = false;
                objCR.ClientMessage = ex.Message;
            }
            return objCR;
        }

        #endregion  DeleteMeterDetails

        #region GetEquipTrackingData
        /// <summary>
        /// Paged tracking query driven by a JSON EquipmentTrackingFilter.
        /// </summary>
        public EquipmentTrackingDataResponse GetEquipTrackingData(string objData)
        {

            EquipmentTrackingDataResponse objClient = new EquipmentTrackingDataResponse();
            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    EquipmentTrackingFilter _objFilter = (EquipmentTrackingFilter)(new DataContractJsonSerializer(typeof(EquipmentTrackingFilter))).ReadObject(_objStream);
                    EquipmentBL obj = new EquipmentBL();

                    objClient.lstEquipmentTrackingData = obj.GetEquipTrackingData(_objFilter);
                    // The count of all matches is read from the first row's TOTAL_ROWS, and an
                    // empty result gives 0.
                    objClient.TotalRecordCount = objClient.lstEquipmentTrackingData.Count > 0 ? objClient.lstEquipmentTrackingData[0].TOTAL_ROWS : 0;
                    objClient.IsSuccess = true;
                    objClient.ClientMessage = "Success";

                }


            }
            catch (Exception ex)
            {

                objClient.IsSuccess = false;
                objClient.ClientMessage = ex.Message;
            }


            return objClient;
        }

        #endregion GetEquipTrackingData

        #region Get_EquipmentDet_ForERN_FromQRCode
        /// <summary>
        /// Integer-parameter lookup with no JSON parsing, so the only work inside the try is the
        /// business call and setting the flags.
        /// </summary>
        public ERNDataListResponse Get_EquipmentDet_ForERN_FromQRCode(int Equip_Id)
        {
            ERNDataListResponse objClient = new ERNDataListResponse();
            try
            {
                EquipmentBL obj = new EquipmentBL();

                // The equipment id is passed on as an integer, and the returned ERN list is sent
                // back unchanged, with "Success" even when it is empty.
                objClient.lstErnDataList = obj.Get_EquipmentDet_ForERN_FromQRCode(Equip_Id);
                objClient.IsSuccess = true;
                objClient.ClientMessage = "Success";
            }
            catch (Exception ex)
            {

                objClient.IsSuccess = false;
                objClient.ClientMessage = ex.Message;
            }
            return objClient;
        }

        #endregion

    }
}
