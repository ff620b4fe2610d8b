/*
 * Serves master-library lookups as service operations. Each one builds a fresh response object,
 * asks a new BusinessLogicLayer.MasterLibraryBL instance for the data and packs the outcome into
 * that response. The constructor first copies a named connection string from configuration into
 * BusinessLogicLayer.DBConnectionBL, and this happens before any operation can run on that
 * instance. Two search operations differ from the rest: they take a JSON string, turn it into a
 * search object with DataContractJsonSerializer and pass that object on. Every operation catches
 * any exception raised inside it and reports it through IsSuccess and ClientMessage instead of
 * letting it escape.
 */
using PlantAndMachineryServicesResponse;
using System;
using System.IO;
using System.Web;


namespace PlantAndMachineryServices
{
    public class MasterLibraryServices : IMasterLibraryServices
    {
        /// <summary>
        /// Runs once per service instance, before any of its operations, so each operation below
        /// can rely on the connection string having been assigned.
        /// </summary>
        public MasterLibraryServices()
        {
            // The ConfigurationManager.ConnectionStrings indexer returns null for a name that is
            // not configured, and ToString on that null throws here. That exception happens
            // outside every try block in this class, so the caller gets a construction failure
            // rather than a response with IsSuccess false.
            BusinessLogicLayer.DBConnectionBL.SetConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["HighrisePlantandMachineryConnectionString"].ToString();
        }

        /// <summary>
        /// All five integers are passed to the business layer unchanged and in the same order; no
        /// range or zero check is made here, so any filtering meaning of ShowAll, For_ERN or
        /// For_Bill is decided by MasterLibraryBL.GetContractorList.
        /// </summary>
        public ContractorListResponse GetContractorList(int ShowAll, int For_ERN, int For_Bill, int GUID, int ERN_Type_Id)
        {
            // The response is created before the try block so that the success path and the catch
            // path both fill in and return the same object.
            ContractorListResponse ContractorListResp = new ContractorListResponse();
            try
            {
                // A new business-layer object is created for each call, so no query state is
                // carried from one operation call to the next through this class.
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                ContractorListResp.Result = MasLib.GetContractorList(ShowAll, For_ERN, For_Bill
                    , GUID, ERN_Type_Id);
                // Setting IsSuccess only after Result has been assigned matters: if the business
                // call throws, control jumps to the catch before these lines, so IsSuccess is
                // never true together with a missing result.
                ContractorListResp.IsSuccess = true;
                ContractorListResp.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                // On failure Result is never assigned, because the throwing call is the right-hand
                // side of that assignment, so it keeps whatever the response type's construction
                // gave it. Only the outer exception's Message is returned; its type, stack trace
                // and inner exceptions are dropped.
                ContractorListResp.IsSuccess = false;
                ContractorListResp.ClientMessage = ex.Message;
            }
            // Both paths end at this single return, so a caller learns about failure only by
            // reading IsSuccess and ClientMessage, never through an exception from this method.
            return ContractorListResp;
        }
        /// <summary>
        /// Shares ContractorListResponse with GetContractorList but takes its filters as JSON text,
        /// which is decoded into a ContractorListSearch object before the business layer sees it.
        /// </summary>
        public ContractorListResponse GetContractorListSearch(string objData)
        {
            ContractorListResponse ContractorListResp = new ContractorListResponse();
            try
            {
                // Encoding.Unicode turns the text into UTF-16 little-endian bytes, two per
                // character; for example "{}" becomes four bytes. DataContractJsonSerializer
                // detects that encoding from the bytes when it reads. A null objData makes
                // GetBytes throw ArgumentNullException, which the catch below turns into a failed
                // response.
                using (var ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    // The serializer is built per call for exactly one target type, so the JSON
                    // member names must match that type's data-contract member names; unknown
                    // members are ignored rather than filled in.
                    var ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(HighriseEntityFramework.ContractorListSearch));
                    // Malformed JSON, or a value that cannot be converted to a member's type,
                    // throws a SerializationException here. The business layer is then never
                    // called, and the catch reports the serializer's message.
                    HighriseEntityFramework.ContractorListSearch ContractorListObj = (HighriseEntityFramework.ContractorListSearch)ser.ReadObject(ms);
                    BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                    // The business call runs inside the using block, so the memory stream is
                    // released only after the response has been filled, or when an exception
                    // leaves the block.
                    ContractorListResp.Result = MasLib.GetContractorListSearch(ContractorListObj);
                    ContractorListResp.IsSuccess = true;
                    ContractorListResp.ClientMessage = "Success";
                }
            }
            catch (System.Exception ex)
            {
                // A decode failure and a query failure look the same to the caller apart from the
                // message text, since both land in this one catch.
                ContractorListResp.IsSuccess = false;
                ContractorListResp.ClientMessage = ex.Message;
            }
            return ContractorListResp;
        }
        /// <summary>
        /// WH is forwarded untouched; what each value selects is decided by
        /// MasterLibraryBL.GetStateList, not here.
        /// </summary>
        public StateListResponse GetStateList(int WH)
        {
            StateListResponse StateListResponsePayLoad = new StateListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                StateListResponsePayLoad.Result = MasLib.GetStateList(WH);
                StateListResponsePayLoad.IsSuccess = true;
                StateListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                StateListResponsePayLoad.IsSuccess = false;
                StateListResponsePayLoad.ClientMessage = ex.Message;
            }
            return StateListResponsePayLoad;
        }
        /// <summary>
        /// Has the same parameters and response type as GetProjectList and differs only in the
        /// business method it calls, so which projects each returns for the same UserId and GUID is
        /// decided entirely in MasterLibraryBL.
        /// </summary>
        public ProjectListResponse GetAllProjectList(string UserId, int GUID)
        {
            ProjectListResponse ProjectListResponsePayLoad = new ProjectListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                // UserId is a string passed as given; a null or empty value is not rejected here
                // and reaches the business layer as is.
                ProjectListResponsePayLoad.Result = MasLib.GetAllProjectList(UserId, GUID);
                ProjectListResponsePayLoad.IsSuccess = true;
                ProjectListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                ProjectListResponsePayLoad.IsSuccess = false;
                ProjectListResponsePayLoad.ClientMessage = ex.Message;
            }
            return ProjectListResponsePayLoad;
        }
        /// <summary>
        /// Same pattern as GetAllProjectList; a change to the wrapping here usually needs the same
        /// change there, because both fill ProjectListResponse.
        /// </summary>
        public ProjectListResponse GetProjectList(string UserId, int GUID)
        {
            ProjectListResponse ProjectListResponsePayLoad = new ProjectListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                ProjectListResponsePayLoad.Result = MasLib.GetProjectList(UserId, GUID);
                ProjectListResponsePayLoad.IsSuccess = true;
                ProjectListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                ProjectListResponsePayLoad.IsSuccess = false;
                ProjectListResponsePayLoad.ClientMessage = ex.Message;
            }
            return ProjectListResponsePayLoad;
        }
        /// <summary>
        /// Unlike most operations, the list goes into lstEquipment_Category rather than Result, so
        /// a client reading Result on this response finds nothing there.
        /// </summary>
        public Equipment_CategoryResponse GetEquipment_Category(int GUID, int Cat_type)
        {
            Equipment_CategoryResponse Equipment_CategoryResponsePayLoad = new Equipment_CategoryResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                // GUID and Cat_type are forwarded unchanged and in this order; swapping them would
                // still compile because both are int.
                Equipment_CategoryResponsePayLoad.lstEquipment_Category = MasLib.GetEquipment_Category(GUID, Cat_type);
                Equipment_CategoryResponsePayLoad.IsSuccess = true;
                Equipment_CategoryResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                Equipment_CategoryResponsePayLoad.IsSuccess = false;
                Equipment_CategoryResponsePayLoad.ClientMessage = ex.Message;
            }
            return Equipment_CategoryResponsePayLoad;
        }
        /// <summary>
        /// Also fills a lst-prefixed member, lstOwner_List, instead of Result; ExcludeBLnSusp is
        /// passed through as an int with no check on its value.
        /// </summary>
        public Owner_ListResponse GetOwner_List(int GUID, int ExcludeBLnSusp)
        {
            Owner_ListResponse Owner_ListResponsePayLoad = new Owner_ListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                Owner_ListResponsePayLoad.lstOwner_List = MasLib.GetOwner_List(GUID, ExcludeBLnSusp);
                Owner_ListResponsePayLoad.IsSuccess = true;
                Owner_ListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                Owner_ListResponsePayLoad.IsSuccess = false;
                Owner_ListResponsePayLoad.ClientMessage = ex.Message;
            }
            return Owner_ListResponsePayLoad;
        }
        /// <summary>
        /// The third operation that stores its list in a lst-prefixed member, lstManufacturer_List,
        /// rather than Result.
        /// </summary>
        public Manufacturer_ListResponse GetManufacturer_List(int GUID)
        {
            Manufacturer_ListResponse Manufacturer_ListResponsePayLoad = new Manufacturer_ListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                Manufacturer_ListResponsePayLoad.lstManufacturer_List = MasLib.GetManufacturer_List(GUID);
                Manufacturer_ListResponsePayLoad.IsSuccess = true;
                Manufacturer_ListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                Manufacturer_ListResponsePayLoad.IsSuccess = false;
                Manufacturer_ListResponsePayLoad.ClientMessage = ex.Message;
            }
            return Manufacturer_ListResponsePayLoad;
        }
        /// <summary>
        /// Returns the same StoreListResponse type as GetEquipMentStoreList, which takes two more
        /// filters; both only forward their arguments.
        /// </summary>
        public StoreListResponse GetStoreList(int Store_Type_Id, int Project_Id)
        {
            StoreListResponse StoreListResponsePayLoad = new StoreListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                StoreListResponsePayLoad.Result = MasLib.GetStoreList(Store_Type_Id, Project_Id);
                StoreListResponsePayLoad.IsSuccess = true;
                StoreListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                StoreListResponsePayLoad.IsSuccess = false;
                StoreListResponsePayLoad.ClientMessage = ex.Message;
            }
            return StoreListResponsePayLoad;
        }
        /// <summary>
        /// GUID is the only filter and is forwarded untouched; zero or negative values are not
        /// screened here.
        /// </summary>
        public MaterialCategoryListResponse GetMaterialCategoryList(int GUID)
        {
            MaterialCategoryListResponse MaterialCategoryListResponsePayLoad = new MaterialCategoryListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                MaterialCategoryListResponsePayLoad.Result = MasLib.GetMaterialCategoryList(GUID);
                MaterialCategoryListResponsePayLoad.IsSuccess = true;
                MaterialCategoryListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                MaterialCategoryListResponsePayLoad.IsSuccess = false;
                MaterialCategoryListResponsePayLoad.ClientMessage = ex.Message;
            }
            return MaterialCategoryListResponsePayLoad;
        }
        /// <summary>
        /// LibNo and McatId are both int and forwarded positionally, so their order in the business
        /// call must match MasterLibraryBL.GetMaterialList.
        /// </summary>
        public MaterialListResponse GetMaterialList(int LibNo, int McatId)
        {
            MaterialListResponse MaterialListResponsePayLoad = new MaterialListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                MaterialListResponsePayLoad.Result = MasLib.GetMaterialList(LibNo, McatId);
                MaterialListResponsePayLoad.IsSuccess = true;
                MaterialListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                MaterialListResponsePayLoad.IsSuccess = false;
                MaterialListResponsePayLoad.ClientMessage = ex.Message;
            }
            return MaterialListResponsePayLoad;
        }
        /// <summary>
        /// Four int filters go to the business layer in this exact order; For_ERN and ERN_Type_Id
        /// appear in the same order as in GetContractorList.
        /// </summary>
        public EquipmentListResponse GetEquipmentList(int EquipLibNo, int Project_Id, int For_ERN, int ERN_Type_Id)
        {
            EquipmentListResponse EquipmentListResponsePayLoad = new EquipmentListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                EquipmentListResponsePayLoad.Result = MasLib.GetEquipmentList(EquipLibNo, Project_Id, For_ERN, ERN_Type_Id);
                EquipmentListResponsePayLoad.IsSuccess = true;
                EquipmentListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                EquipmentListResponsePayLoad.IsSuccess = false;
                EquipmentListResponsePayLoad.ClientMessage = ex.Message;
            }
            return EquipmentListResponsePayLoad;
        }
        /// <summary>
        /// Follows the same decode-then-query steps as GetContractorListSearch but into
        /// EquipmentListSearch, and returns the same EquipmentListResponse type as
        /// GetEquipmentList.
        /// </summary>
        public EquipmentListResponse GetEquipmentListSearch(string objData)
        {
            EquipmentListResponse EquipmentListResp = new EquipmentListResponse();
            try
            {
                // The same UTF-16 encoding step as the contractor search; a null objData fails
                // here and is reported through the catch.
                using (var ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(objData)))
                {
                    var ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(HighriseEntityFramework.EquipmentListSearch));
                    // A JSON type or syntax error stops here, before any business-layer object is
                    // created.
                    HighriseEntityFramework.EquipmentListSearch EquipmentObj = (HighriseEntityFramework.EquipmentListSearch)ser.ReadObject(ms);
                    BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                    EquipmentListResp.Result = MasLib.GetEquipmentListSearch(EquipmentObj);
                    EquipmentListResp.IsSuccess = true;
                    EquipmentListResp.ClientMessage = "Success";
                }
            }
            catch (System.Exception ex)
            {
                EquipmentListResp.IsSuccess = false;
                EquipmentListResp.ClientMessage = ex.Message;
            }
            return EquipmentListResp;
        }
        /// <summary>
        /// Lib_No and EquipType are forwarded unchanged; the Result member is filled as in most
        /// operations.
        /// </summary>
        public EquipmentLibraryListResponse GetEquipmentLibraryList(int Lib_No, int EquipType)
        {
            EquipmentLibraryListResponse EquipmentLibraryListResponsePayLoad = new EquipmentLibraryListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                EquipmentLibraryListResponsePayLoad.Result = MasLib.GetEquipmentLibraryList(Lib_No, EquipType);
                EquipmentLibraryListResponsePayLoad.IsSuccess = true;
                EquipmentLibraryListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                EquipmentLibraryListResponsePayLoad.IsSuccess = false;
                EquipmentLibraryListResponsePayLoad.ClientMessage = ex.Message;
            }
            return EquipmentLibraryListResponsePayLoad;
        }
        /// <summary>
        /// Takes no input, so every call asks the business layer for the full list and the result
        /// varies only with the data behind it.
        /// </summary>
        public MaintenanceTypeListResponse GetMaintenanceTypeList()
        {
            MaintenanceTypeListResponse MaintenanceTypeListResponsePayLoad = new MaintenanceTypeListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                MaintenanceTypeListResponsePayLoad.Result = MasLib.GetMaintenanceTypeList();
                MaintenanceTypeListResponsePayLoad.IsSuccess = true;
                MaintenanceTypeListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                MaintenanceTypeListResponsePayLoad.IsSuccess = false;
                MaintenanceTypeListResponsePayLoad.ClientMessage = ex.Message;
            }
            return MaintenanceTypeListResponsePayLoad;
        }
        /// <summary>
        /// MaterialCatId is passed straight through; no vehicle-specific filtering is done in this
        /// class.
        /// </summary>
        public VehicleListResponse GetVehicleList(int MaterialCatId)
        {
            VehicleListResponse VehicleListResponsePayLoad = new VehicleListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                VehicleListResponsePayLoad.Result = MasLib.GetVehicleList(MaterialCatId);
                VehicleListResponsePayLoad.IsSuccess = true;
                VehicleListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                VehicleListResponsePayLoad.IsSuccess = false;
                VehicleListResponsePayLoad.ClientMessage = ex.Message;
            }
            return VehicleListResponsePayLoad;
        }
        /// <summary>
        /// Project_Ids arrives as text and is forwarded without parsing, so its format is whatever
        /// MasterLibraryBL.GetWONoList expects; a bad format fails there and comes back as
        /// ClientMessage.
        /// </summary>
        public WONoListResponse GetWONoList(string Project_Ids, int Contractor_Id, int Is_Approved, int For_ERN
            , int For_Bill)
        {
            WONoListResponse WONoListResponsePayLoad = new WONoListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                // The five arguments keep their declared order; For_ERN and For_Bill sit last
                // here, as in GetContractorList.
                WONoListResponsePayLoad.Result = MasLib.GetWONoList(Project_Ids, Contractor_Id, Is_Approved,
                    For_ERN, For_Bill);
                WONoListResponsePayLoad.IsSuccess = true;
                WONoListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                WONoListResponsePayLoad.IsSuccess = false;
                WONoListResponsePayLoad.ClientMessage = ex.Message;
            }
            return WONoListResponsePayLoad;
        }
        /// <summary>
        /// Parameterless like GetMaintenanceTypeList; the whole list comes from the business layer
        /// each time.
        /// </summary>
        public UserListResponse GetUserList()
        {
            UserListResponse UserListResponsePayLoad = new UserListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                UserListResponsePayLoad.Result = MasLib.GetUserList();
                UserListResponsePayLoad.IsSuccess = true;
                UserListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                UserListResponsePayLoad.IsSuccess = false;
                UserListResponsePayLoad.ClientMessage = ex.Message;
            }
            return UserListResponsePayLoad;
        }
        /// <summary>
        /// Mode_type is forwarded as is, with no range check.
        /// </summary>
        public ERNTypeListResponse GetERNTypeList(int Mode_type)
        {
            ERNTypeListResponse ERNTypeListResponsePayLoad = new ERNTypeListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                ERNTypeListResponsePayLoad.Result = MasLib.GetERNTypeList(Mode_type);
                ERNTypeListResponsePayLoad.IsSuccess = true;
                ERNTypeListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                ERNTypeListResponsePayLoad.IsSuccess = false;
                ERNTypeListResponsePayLoad.ClientMessage = ex.Message;
            }
            return ERNTypeListResponsePayLoad;
        }
        /// <summary>
        /// GUID is the only filter, forwarded unchanged into the business call.
        /// </summary>
        public TaxSchemeListResponse GetTaxSchemeList(int GUID)
        {
            TaxSchemeListResponse TaxSchemeListResponsePayLoad = new TaxSchemeListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                TaxSchemeListResponsePayLoad.Result = MasLib.GetTaxSchemeList(GUID);
                TaxSchemeListResponsePayLoad.IsSuccess = true;
                TaxSchemeListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                TaxSchemeListResponsePayLoad.IsSuccess = false;
                TaxSchemeListResponsePayLoad.ClientMessage = ex.Message;
            }
            return TaxSchemeListResponsePayLoad;
        }
        /// <summary>
        /// Takes no input and returns whatever MasterLibraryBL.GetHSNSACList yields, wrapped like
        /// the other lookups.
        /// </summary>
        public HSNSACListResponse GetHSNSACList()
        {
            HSNSACListResponse HSNSACListResponsePayLoad = new HSNSACListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                HSNSACListResponsePayLoad.Result = MasLib.GetHSNSACList();
                HSNSACListResponsePayLoad.IsSuccess = true;
                HSNSACListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                HSNSACListResponsePayLoad.IsSuccess = false;
                HSNSACListResponsePayLoad.ClientMessage = ex.Message;
            }
            return HSNSACListResponsePayLoad;
        }
        /// <summary>
        /// Amount is passed as a decimal with no rounding or sign check here, so any rounding rule
        /// lives in the business layer.
        /// </summary>
        public TaxCalculationResponse GetTaxCalculationDetails(int Tax_Scheme_Id, decimal Amount)
        {
            TaxCalculationResponse TaxCalculationResponsePayLoad = new TaxCalculationResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                // The business method is named GetTaxCalculationsDetails, with an extra s compared
                // with this operation, and a search for one name will not find the other.
                TaxCalculationResponsePayLoad.Result = MasLib.GetTaxCalculationsDetails(Tax_Scheme_Id, Amount);
                TaxCalculationResponsePayLoad.IsSuccess = true;
                TaxCalculationResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                TaxCalculationResponsePayLoad.IsSuccess = false;
                TaxCalculationResponsePayLoad.ClientMessage = ex.Message;
            }
            return TaxCalculationResponsePayLoad;
        }
        /// <summary>
        /// No parameters; same wrapping as the other parameterless lookups.
        /// </summary>
        public ServiceRequestTypeListResponse GetServiceRequestTypeList()
        {
            ServiceRequestTypeListResponse ServiceRequestTypeListResponsePayLoad = new ServiceRequestTypeListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                ServiceRequestTypeListResponsePayLoad.Result = MasLib.GetServiceRequestTypeList();
                ServiceRequestTypeListResponsePayLoad.IsSuccess = true;
                ServiceRequestTypeListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                ServiceRequestTypeListResponsePayLoad.IsSuccess = false;
                ServiceRequestTypeListResponsePayLoad.ClientMessage = ex.Message;
            }
            return ServiceRequestTypeListResponsePayLoad;
        }
        /// <summary>
        /// Adds For_Allocation and Equi_Id to the filters of GetStoreList while sharing its
        /// StoreListResponse type.
        /// </summary>
        public StoreListResponse GetEquipMentStoreList(int Store_Type_Id, int Project_Id
            , int For_Allocation, int Equi_Id)
        {
            StoreListResponse StoreListResponsePayLoad = new StoreListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                StoreListResponsePayLoad.Result = MasLib.GetEquipMentStoreList(Store_Type_Id, Project_Id
            , For_Allocation, Equi_Id);
                StoreListResponsePayLoad.IsSuccess = true;
                StoreListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                StoreListResponsePayLoad.IsSuccess = false;
                StoreListResponsePayLoad.ClientMessage = ex.Message;
            }
            return StoreListResponsePayLoad;
        }
        /// <summary>
        /// Five int filters are forwarded positionally; because all are int, a reordering mistake
        /// compiles without warning.
        /// </summary>
        public ChallanNoListResponse GetChallanNoList(int Project_Id, int Contractor_Id, int Equip_ID
            , int WH_ID, int Allocation_Type_Id)
        {
            ChallanNoListResponse ChallanNoListResponsePayLoad = new ChallanNoListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                ChallanNoListResponsePayLoad.Result = MasLib.GetChallanNoList(Project_Id, Contractor_Id
                    , Equip_ID, WH_ID, Allocation_Type_Id);
                ChallanNoListResponsePayLoad.IsSuccess = true;
                ChallanNoListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                ChallanNoListResponsePayLoad.IsSuccess = false;
                ChallanNoListResponsePayLoad.ClientMessage = ex.Message;
            }
            return ChallanNoListResponsePayLoad;
        }
        /// <summary>
        /// Takes Project_Ids as text like GetWONoList and forwards it unparsed, together with
        /// Contractor_Id and WH_ID.
        /// </summary>
        public MBNoListResponse GetMBNoList(string Project_Ids, int Contractor_Id, int WH_ID)
        {
            MBNoListResponse MBNoListResponsePayLoad = new MBNoListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                MBNoListResponsePayLoad.Result = MasLib.GetMBNoList(Project_Ids, Contractor_Id
                    , WH_ID);
                MBNoListResponsePayLoad.IsSuccess = true;
                MBNoListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                MBNoListResponsePayLoad.IsSuccess = false;
                MBNoListResponsePayLoad.ClientMessage = ex.Message;
            }
            return MBNoListResponsePayLoad;
        }
        /// <summary>
        /// GUID and For_ERN are forwarded unchanged, and failures are reported through the same
        /// IsSuccess and ClientMessage pair.
        /// </summary>
        public OperatorListResponse GetOperatorList(int GUID, int For_ERN)
        {
            OperatorListResponse OperatorListResponsePayLoad = new OperatorListResponse();
            try
            {
                BusinessLogicLayer.MasterLibraryBL MasLib = new BusinessLogicLayer.MasterLibraryBL();
                OperatorListResponsePayLoad.Result = MasLib.GetOperatorList(GUID, For_ERN);
                OperatorListResponsePayLoad.IsSuccess = true;
                OperatorListResponsePayLoad.ClientMessage = "Success";
            }
            catch (System.Exception ex)
            {
                OperatorListResponsePayLoad.IsSuccess = false;
                OperatorListResponsePayLoad.ClientMessage = ex.Message;
            }
            // As everywhere in this class, the same response object comes back on both success and
            // failure.
            return OperatorListResponsePayLoad;
        }
    }
}
