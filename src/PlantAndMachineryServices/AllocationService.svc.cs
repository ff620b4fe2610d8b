/*
 * Exposes allocation operations as service methods. Each one takes a JSON string, turns it into a
 * filter or entity with DataContractJsonSerializer, calls a new AllocationBL and wraps the result
 * in a response object. The constructor sets the static connection string on DBConnectionBL before
 * any method runs, so every business call depends on that shared setting. Each method catches all
 * exceptions and reports them as IsSuccess false with the exception message, rather than throwing
 * to the caller.
 */
using System;
using System.Runtime.Serialization.Json;

using System.Text;
using System.Web;
using System.IO;
using PlantAndMachineryServicesResponse;
using BusinessLogicLayer;
using System.Configuration;
using HighriseEntityFramework;

namespace PlantAndMachineryServices
{
    public class AllocationService : IAllocationService
    {
        /// <summary>
        /// Runs for each service instance and overwrites the static
        /// DBConnectionBL.SetConnectionString. If the named connection string is absent from
        /// configuration, the indexer returns null and ToString throws here, outside any catch.
        /// </summary>
        public AllocationService()
        {
            DBConnectionBL.SetConnectionString = ConfigurationManager.ConnectionStrings["HighrisePlantandMachineryConnectionString"].ToString();
        }

        #region GetEquipAllocationBrowseData
        public EquipmentAllocationBrowseResponse GetEquipAllocationBrowseData(string objData)
        {

            EquipmentAllocationBrowseResponse objClient = new EquipmentAllocationBrowseResponse();
            try
            {
                // The JSON text is encoded as UTF-16 little-endian bytes, and
                // DataContractJsonSerializer detects that encoding when reading. A null or
                // malformed objData throws inside the try and comes back as a failed response.
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    EquipmentAllocationFilter _objFilter = (EquipmentAllocationFilter)(new DataContractJsonSerializer(typeof(EquipmentAllocationFilter))).ReadObject(_objStream);
                    
                    AllocationBL obj = new AllocationBL();
                   
                    objClient.lstEquipmentAllocationBrowseData = obj.GetEquipAllocationBrowseData(_objFilter);
                    // Each returned row carries the overall match count in TOTAL_ROWS, so the
                    // first row supplies the total for paging. An empty page yields 0 instead of
                    // indexing an empty list.
                    objClient.TotalRecordCount = objClient.lstEquipmentAllocationBrowseData.Count > 0 ? objClient.lstEquipmentAllocationBrowseData[0].TOTAL_ROWS : 0;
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

        #endregion  GetEquipAllocationBrowseData

       #region SaveEquipmentAllocation        
        public BaseResponse SaveEquipmentAllocation(string objData)
        {
            BaseResponse objCR = new BaseResponse();

            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    EquipmentAllocation _objAllocation = (EquipmentAllocation)(new DataContractJsonSerializer(typeof(EquipmentAllocation))).ReadObject(_objStream);
                    AllocationBL obj = new AllocationBL();
                    // The business layer returns a '#'-delimited string: a numeric status followed
                    // by two values that are joined back together into Data. For example
                    // "7#101#ABC" gives IsSuccess true, "Success" and Data "101#ABC", while
                    // "0#0#x" gives "Fail". Fewer than three parts, or a non-numeric status,
                    // throws and lands in the catch.
                    string[] RetVal = obj.SaveEquipmentAllocation(_objAllocation).Split('#');
                    objCR.IsSuccess = (Convert.ToInt32(RetVal[0]) > 0) ? true : false;
                    objCR.ClientMessage = (Convert.ToInt32(RetVal[0]) > 0) ? "Success" : "Fail";
                    objCR.Data = RetVal[1] + "#" + RetVal[2];

                }
            }
            catch (Exception ex)
            {
                objCR.IsSuccess = false;
                objCR.ClientMessage = ex.Message;
            }
            return objCR;
        }
        #endregion SaveEquipmentAllocation

        #region GetWODetails_ForERNData
        public WODetails_ForERNResponse GetWODetails_ForERNData(string objData)
        {
            WODetails_ForERNResponse objClient = new WODetails_ForERNResponse();
            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    ERNDetailsFilter _objFilter = (ERNDetailsFilter)(new DataContractJsonSerializer(typeof(ERNDetailsFilter))).ReadObject(_objStream);
                    AllocationBL obj = new AllocationBL();

                    // Success here means only that the call returned without throwing; an empty
                    // list still reports "Success".
                    objClient.lstWoERNDetails = obj.GetWODetails_ForERNData(_objFilter);
   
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

        #endregion  GetWODetails_ForERNData

        #region GetAllocateStoreDetails_ForERNData
        public AllocationDetails_ForERNResponse GetAllocateStoreDetails_ForERNData(string objData)
        {
            AllocationDetails_ForERNResponse objClient = new AllocationDetails_ForERNResponse();
            try
            {
                using (System.IO.MemoryStream _objStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(objData)))
                {
                    ERNDetails_ReturnfromEquipStoreFilter _objFilter = (ERNDetails_ReturnfromEquipStoreFilter)(new DataContractJsonSerializer(typeof(ERNDetails_ReturnfromEquipStoreFilter))).ReadObject(_objStream);
                    AllocationBL obj = new AllocationBL();

                    // Expects JSON that matches ERNDetails_ReturnfromEquipStoreFilter, not the
                    // ERNDetailsFilter used by GetWODetails_ForERNData, so the two ERN lookups are
                    // fed different request types.
                    objClient.lstAllocationERNDetails = obj.GetAllocateStoreDetails_ForERNData(_objFilter);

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

        #endregion  GetAllocateStoreDetails_ForERNData
    }
}
