/*
 * Turns JSON request text into master-data objects, hands them to a business-layer object and
 * reports the outcome as a response object instead of throwing. Each service instance first writes
 * a configured connection string into a shared database setting, so every operation after
 * construction runs against that database. List operations read a filter, fetch rows and take the
 * total count from the first row. Save and delete operations read a record and decode a
 * 'code#message' string returned by the business layer. Any exception is caught and returned as a
 * failed response carrying its message.
 */
using System;
using System.ServiceModel;
using System.IO;
using HighriseEntityFramework;
using HighriseEntityFramework.Master;
using BusinessLogicLayer;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Configuration;
using PlantAndMachineryServicesResponse;

namespace PlantAndMachineryServices
{
    /// <summary>
    /// Every public operation takes a single JSON string rather than typed parameters, and each one
    /// builds its own business-layer object. The class has no fields, so no state is kept between
    /// calls apart from the connection setting written by the constructor.
    /// </summary>
    public class MasterServices : IMasterServices
    {
               /// <summary>
        /// Constructor for database connection string setup
        /// </summary>
        public MasterServices()
        {
            // Runs on every instance creation and writes a setting held on DBConnectionBL rather
            // than on this instance. If the named entry is missing from configuration, the indexer
            // returns null and ToString throws, so the instance cannot be created and no operation
            // runs.
            DBConnectionBL.SetConnectionString = ConfigurationManager.ConnectionStrings["HighrisePlantandMachineryConnectionString"].ToString();
        }


        /// <summary>
        /// Returns the rows matched by a JSON filter together with a total count. On any failure
        /// Result stays as the response's constructor left it and IsSuccess is false.
        /// </summary>
        public ManufactureListResponse GetManufactureList(string strdata)
        {
            ManufactureListResponse response = new ManufactureListResponse();
            try
            {
                // The string is encoded as UTF-16 bytes, and DataContractJsonSerializer detects
                // that encoding from the bytes, so the caller sends ordinary JSON text. A null
                // strdata makes GetBytes throw, which ends in the catch below.
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    // Malformed JSON, or JSON that does not fit FilterData, raises a serialization
                    // exception here, before the business layer is called.
                    FilterData objdata = (FilterData)new DataContractJsonSerializer(typeof(FilterData)).ReadObject(ms);

                    MasterServicesBL obj = new MasterServicesBL();

                    response.Result = obj.GetManufactureList(objdata);
                    // Every row carries the overall match count, so the first row's TOTAL_ROWS is
                    // used. For example, if 10 rows come back and the first has TOTAL_ROWS 57,
                    // TotalRecordCount is 57. An empty list gives 0, and a null list throws and is
                    // reported through the catch.
                    response.TotalRecordCount = response.Result.Count > 0 ? response.Result[0].TOTAL_ROWS : 0;
                    response.IsSuccess = true;
                    response.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown; the caller only sees IsSuccess false and the
                // exception's message as ClientMessage.
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Saves one manufacturer record. Success is decided by the leading number in the business
        /// layer's 'code#message' reply, not by the absence of exceptions.
        /// </summary>
        public BaseResponse InsertUpdateManufacture(string strdata)
        {
            BaseResponse response = new BaseResponse();
            string strout = "";
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    ManufactureList objdata = (ManufactureList)new DataContractJsonSerializer(typeof(ManufactureList)).ReadObject(ms);
                    strout = new MasterServicesBL().InsertUpdateManufacture(objdata);
                    // The reply is split on '#': the first piece must be an integer, and the
                    // second piece is the message used on failure.
                    string[] strarr = strout.Split('#');

                    // A code above zero means success, so '1#Saved' gives IsSuccess true, while
                    // '0#Name exists' or '-1#Error' gives false. A non-numeric first piece throws
                    // FormatException, and the catch reports it.
                    response.IsSuccess = Convert.ToInt32(strarr[0]) > 0 ? true : false;
                    // On success the business layer's text is replaced by 'Success'. On failure
                    // only the second piece is shown, so '0#Name#taken' yields 'Name'. A reply
                    // with no '#' and a code of zero or less has no second piece, and the
                    // IndexOutOfRangeException's message is returned instead.
                    response.ClientMessage = Convert.ToInt32(strarr[0]) > 0 ? "Success" : strarr[1];
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Takes the same record JSON as InsertUpdateManufacture and reads the reply by the same
        /// 'code#message' rule, so a positive code means the delete was accepted.
        /// </summary>
        public BaseResponse DeleteManufacture(string strdata)
        {
            BaseResponse response = new BaseResponse();
            string strout = "";
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    ManufactureList objdata = (ManufactureList)new DataContractJsonSerializer(typeof(ManufactureList)).ReadObject(ms);
                    strout = new MasterServicesBL().DeleteManufacture(objdata);
                    string[] strarr = strout.Split('#');

                    response.IsSuccess = Convert.ToInt32(strarr[0]) > 0 ? true : false;
                    response.ClientMessage = Convert.ToInt32(strarr[0]) > 0 ? "Success" : strarr[1];
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }



        /// <summary>
        /// Same flow as GetManufactureList, for equipment categories: a JSON filter goes in, and
        /// the rows plus the first row's TOTAL_ROWS come out.
        /// </summary>
        public EquipmentCategoryListResponse GetEquipmentCategoryList(string strdata)
        {
            EquipmentCategoryListResponse response = new EquipmentCategoryListResponse();
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    FilterData objdata = (FilterData)new DataContractJsonSerializer(typeof(FilterData)).ReadObject(ms);

                    MasterServicesBL obj = new MasterServicesBL();

                    response.Result = obj.GetEquipmentCategoryList(objdata);
                    response.TotalRecordCount = response.Result.Count > 0 ? response.Result[0].TOTAL_ROWS : 0;
                    response.IsSuccess = true;
                    response.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Uses the same 'code#message' decoding as InsertUpdateManufacture; the message text of a
        /// successful reply is discarded.
        /// </summary>
        public BaseResponse InsertUpdateEquipmentCategory(string strdata)
        {
            BaseResponse response = new BaseResponse();
            string strout = "";
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    EquipmentCategoryList objdata = (EquipmentCategoryList)new DataContractJsonSerializer(typeof(EquipmentCategoryList)).ReadObject(ms);
                    strout = new MasterServicesBL().InsertUpdateEquipmentCategory(objdata);
                    string[] strarr = strout.Split('#');
                    // The first piece is parsed twice, once for each assignment. Both parses see
                    // the same text, so IsSuccess and ClientMessage always agree.
                    response.IsSuccess = Convert.ToInt32(strarr[0]) > 0 ? true : false;
                    response.ClientMessage = Convert.ToInt32(strarr[0]) > 0 ? "Success" : strarr[1];
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Delete counterpart for equipment categories. Failures from deserialization, the business
        /// call or reply parsing all end as IsSuccess false.
        /// </summary>
        public BaseResponse DeleteEquipmentCategory(string strdata)
        {
            BaseResponse response = new BaseResponse();
            string strout = "";
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    EquipmentCategoryList objdata = (EquipmentCategoryList)new DataContractJsonSerializer(typeof(EquipmentCategoryList)).ReadObject(ms);
                    strout = new MasterServicesBL().DeleteEquipmentCategory(objdata);
                    string[] strarr = strout.Split('#');

                    response.IsSuccess = Convert.ToInt32(strarr[0]) > 0 ? true : false;
                    response.ClientMessage = Convert.ToInt32(strarr[0]) > 0 ? "Success" : strarr[1];
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }




        /// <summary>
        /// Lists equipment statutory rows. The filter JSON has the same FilterData shape used by
        /// all six list operations here.
        /// </summary>
        public EquipmentStatutoryListResponse GetEquipmentStatutoryList(string strdata)
        {
            EquipmentStatutoryListResponse response = new EquipmentStatutoryListResponse();
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    FilterData objdata = (FilterData)new DataContractJsonSerializer(typeof(FilterData)).ReadObject(ms);

                    MasterServicesBL obj = new MasterServicesBL();

                    response.Result = obj.GetEquipmentStatutoryList(objdata);
                    response.TotalRecordCount = response.Result.Count > 0 ? response.Result[0].TOTAL_ROWS : 0;
                    response.IsSuccess = true;
                    response.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Saves a statutory record from JSON matching EquipmentStatutoryList. The business layer's
        /// reply is interpreted exactly as for manufacturers.
        /// </summary>
        public BaseResponse InsertUpdateEquipmentStatutory(string strdata)
        {
            BaseResponse response = new BaseResponse();
            string strout = "";
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    EquipmentStatutoryList objdata = (EquipmentStatutoryList)new DataContractJsonSerializer(typeof(EquipmentStatutoryList)).ReadObject(ms);
                    strout = new MasterServicesBL().InsertUpdateEquipmentStatutory(objdata);
                    string[] strarr = strout.Split('#');

                    response.IsSuccess = Convert.ToInt32(strarr[0]) > 0 ? true : false;
                    response.ClientMessage = Convert.ToInt32(strarr[0]) > 0 ? "Success" : strarr[1];
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Deletes a statutory record. A new business-layer object is built per call, so concurrent
        /// requests share nothing here beyond the connection setting.
        /// </summary>
        public BaseResponse DeleteEquipmentStatutory(string strdata)
        {
            BaseResponse response = new BaseResponse();
            string strout = "";
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    EquipmentStatutoryList objdata = (EquipmentStatutoryList)new DataContractJsonSerializer(typeof(EquipmentStatutoryList)).ReadObject(ms);
                    strout = new MasterServicesBL().DeleteEquipmentStatutory(objdata);
                    string[] strarr = strout.Split('#');

                    response.IsSuccess = Convert.ToInt32(strarr[0]) > 0 ? true : false;
                    response.ClientMessage = Convert.ToInt32(strarr[0]) > 0 ? "Success" : strarr[1];
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }




        /// <summary>
        /// Lists equipment stores through the shared filter-then-count flow.
        /// </summary>
        public EquipmentStoreListResponse GetEquipmentStoreList(string strdata)
        {
            EquipmentStoreListResponse response = new EquipmentStoreListResponse();
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    FilterData objdata = (FilterData)new DataContractJsonSerializer(typeof(FilterData)).ReadObject(ms);

                    MasterServicesBL obj = new MasterServicesBL();

                    response.Result = obj.GetEquipmentStoreList(objdata);
                    // The count comes only from the first row's TOTAL_ROWS. If the business layer
                    // leaves that value at its default, the reported count is that default even
                    // when rows exist.
                    response.TotalRecordCount = response.Result.Count > 0 ? response.Result[0].TOTAL_ROWS : 0;
                    response.IsSuccess = true;
                    response.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Saves a store record. The response carries only the success flag and message, never a
        /// key for the stored record.
        /// </summary>
        public BaseResponse InsertUpdateEquipmentStore(string strdata)
        {
            BaseResponse response = new BaseResponse();
            string strout = "";
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    EquipmentStoreList objdata = (EquipmentStoreList)new DataContractJsonSerializer(typeof(EquipmentStoreList)).ReadObject(ms);
                    strout = new MasterServicesBL().InsertUpdateEquipmentStore(objdata);
                    string[] strarr = strout.Split('#');

                    response.IsSuccess = Convert.ToInt32(strarr[0]) > 0 ? true : false;
                    response.ClientMessage = Convert.ToInt32(strarr[0]) > 0 ? "Success" : strarr[1];
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Deletes a store record. A failure message that contains '#' is cut at the first '#'
        /// after the code.
        /// </summary>
        public BaseResponse DeleteEquipmentStore(string strdata)
        {
            BaseResponse response = new BaseResponse();
            string strout = "";
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    EquipmentStoreList objdata = (EquipmentStoreList)new DataContractJsonSerializer(typeof(EquipmentStoreList)).ReadObject(ms);
                    strout = new MasterServicesBL().DeleteEquipmentStore(objdata);
                    string[] strarr = strout.Split('#');

                    response.IsSuccess = Convert.ToInt32(strarr[0]) > 0 ? true : false;
                    response.ClientMessage = Convert.ToInt32(strarr[0]) > 0 ? "Success" : strarr[1];
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }



        /// <summary>
        /// Lists store types. ClientMessage becomes 'Success' only when the whole block, including
        /// the count step, has finished.
        /// </summary>
        public StoreTypeListResponse GetStoreTypeList(string strdata)
        {
            StoreTypeListResponse response = new StoreTypeListResponse();
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    FilterData objdata = (FilterData)new DataContractJsonSerializer(typeof(FilterData)).ReadObject(ms);

                    MasterServicesBL obj = new MasterServicesBL();

                    response.Result = obj.GetStoreTypeList(objdata);
                    response.TotalRecordCount = response.Result.Count > 0 ? response.Result[0].TOTAL_ROWS : 0;
                    response.IsSuccess = true;
                    response.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Saves a store type. A reply whose code is above zero is reported as success even if it
        /// has no message piece.
        /// </summary>
        public BaseResponse InsertUpdateStoreType(string strdata)
        {
            BaseResponse response = new BaseResponse();
            string strout = "";
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    StoreTypeList objdata = (StoreTypeList)new DataContractJsonSerializer(typeof(StoreTypeList)).ReadObject(ms);
                    strout = new MasterServicesBL().InsertUpdateStoreType(objdata);
                    string[] strarr = strout.Split('#');

                    response.IsSuccess = Convert.ToInt32(strarr[0]) > 0 ? true : false;
                    response.ClientMessage = Convert.ToInt32(strarr[0]) > 0 ? "Success" : strarr[1];
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Deletes a store type. The JSON must deserialize as StoreTypeList before the business
        /// layer is reached.
        /// </summary>
        public BaseResponse DeleteStoreType(string strdata)
        {
            BaseResponse response = new BaseResponse();
            string strout = "";
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    StoreTypeList objdata = (StoreTypeList)new DataContractJsonSerializer(typeof(StoreTypeList)).ReadObject(ms);
                    strout = new MasterServicesBL().DeleteStoreType(objdata);
                    string[] strarr = strout.Split('#');

                    response.IsSuccess = Convert.ToInt32(strarr[0]) > 0 ? true : false;
                    response.ClientMessage = Convert.ToInt32(strarr[0]) > 0 ? "Success" : strarr[1];
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }
        

        /// <summary>
        /// Lists operators. Result keeps whatever the business layer returned, including an empty
        /// list, while TotalRecordCount falls back to 0.
        /// </summary>
        public OperatorListResponse GetOperatorList(string strdata)
        {
            OperatorListResponse response = new OperatorListResponse();
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    FilterData objdata = (FilterData)new DataContractJsonSerializer(typeof(FilterData)).ReadObject(ms);

                    MasterServicesBL obj = new MasterServicesBL();

                    response.Result = obj.GetOperatorList(objdata);
                    response.TotalRecordCount = response.Result.Count > 0 ? response.Result[0].TOTAL_ROWS : 0;
                    response.IsSuccess = true;
                    response.ClientMessage = "Success";
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Saves an operator. A reply such as '5#' counts as success because only the code is
        /// checked when it is above zero.
        /// </summary>
        public BaseResponse InsertUpdateOperator(string strdata)
        {
            BaseResponse response = new BaseResponse();
            string strout = "";
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    OperatorList objdata = (OperatorList)new DataContractJsonSerializer(typeof(OperatorList)).ReadObject(ms);
                    strout = new MasterServicesBL().InsertUpdateOperator(objdata);
                    string[] strarr = strout.Split('#');

                    response.IsSuccess = Convert.ToInt32(strarr[0]) > 0 ? true : false;
                    response.ClientMessage = Convert.ToInt32(strarr[0]) > 0 ? "Success" : strarr[1];
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Deletes an operator. Like every operation here, it follows the catch-all rule, so
        /// callers must check IsSuccess rather than wait for a service fault.
        /// </summary>
        public BaseResponse DeleteOperator(string strdata)
        {
            BaseResponse response = new BaseResponse();
            string strout = "";
            try
            {
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(strdata)))
                {
                    OperatorList objdata = (OperatorList)new DataContractJsonSerializer(typeof(OperatorList)).ReadObject(ms);
                    strout = new MasterServicesBL().DeleteOperator(objdata);
                    string[] strarr = strout.Split('#');

                    response.IsSuccess = Convert.ToInt32(strarr[0]) > 0 ? true : false;
                    response.ClientMessage = Convert.ToInt32(strarr[0]) > 0 ? "Success" : strarr[1];
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.ClientMessage = ex.Message;
            }
            return response;
        }
    }


}
