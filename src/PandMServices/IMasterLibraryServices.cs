/*
 * Declares the WCF REST contract for the lookup lists used across the module, two POST searches,
 * and a tax calculation. Every operation except GetContractorListSearch and GetEquipmentListSearch
 * is a GET whose arguments are bound by name from the query string of its UriTemplate. Those two
 * take one JSON string body. Integer flags such as ShowAll, For_ERN or For_Bill are plain ints, so
 * the contract accepts any integer and does not fix their meaning.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PlantAndMachineryServicesResponse;

/// <summary>
/// The lookup lists, searches and tax calculation of the Plant and Machinery module.
/// </summary>
namespace PlantAndMachineryServices
{
    [ServiceContract]
    public interface IMasterLibraryServices
    {
        /// <summary>
        /// All five arguments are integers in the query, for example
        /// ?ShowAll=1&amp;For_ERN=0&amp;For_Bill=0&amp;GUID=3&amp;ERN_Type_Id=0. Any argument left
        /// out binds as 0, and a value that is not numeric rejects the request.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetContractorList?ShowAll={ShowAll}&For_ERN={For_ERN}&For_Bill={For_Bill}&GUID={GUID}&ERN_Type_Id={ERN_Type_Id}", ResponseFormat = WebMessageFormat.Json)]
        ContractorListResponse GetContractorList(int ShowAll, int For_ERN, int For_Bill, int GUID, int ERN_Type_Id);

        /// <summary>
        /// The search variant returns the same ContractorListResponse as the GET list, so a client
        /// can parse both with one routine.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetContractorListSearch", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ContractorListResponse GetContractorListSearch(string objData);

        [OperationContract]
        [WebGet(UriTemplate = "GetStateList?WH={WH}", ResponseFormat = WebMessageFormat.Json)]
        StateListResponse GetStateList(int WH);

        /// <summary>
        /// GetAllProjectList and GetProjectList take identical arguments and return the same
        /// ProjectListResponse, so callers choose between them by route alone. UserId is a string,
        /// so an omitted value binds as null rather than 0.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetAllProjectList?UserId={UserId}&GUID={GUID}", ResponseFormat = WebMessageFormat.Json)]
        ProjectListResponse GetAllProjectList(string UserId, int GUID);

        [OperationContract]
        [WebGet(UriTemplate = "GetProjectList?UserId={UserId}&GUID={GUID}", ResponseFormat = WebMessageFormat.Json)]
        ProjectListResponse GetProjectList(string UserId, int GUID);

        [OperationContract]
        [WebGet(UriTemplate = "GetEquipment_Category?GUID={GUID}&Cat_type={Cat_type}", ResponseFormat = WebMessageFormat.Json)]
        Equipment_CategoryResponse GetEquipment_Category(int GUID, int Cat_type);

        [OperationContract]
        [WebGet(UriTemplate = "GetOwner_List?GUID={GUID}&ExcludeBLnSusp={ExcludeBLnSusp}", ResponseFormat = WebMessageFormat.Json)]
        Owner_ListResponse GetOwner_List(int GUID, int ExcludeBLnSusp);

        [OperationContract]
        [WebGet(UriTemplate = "GetManufacturer_List?GUID={GUID}", ResponseFormat = WebMessageFormat.Json)]
        Manufacturer_ListResponse GetManufacturer_List(int GUID);

        [OperationContract]
        [WebGet(UriTemplate = "GetStoreList?Store_Type_Id={Store_Type_Id}&Project_Id={Project_Id}", ResponseFormat = WebMessageFormat.Json)]
        StoreListResponse GetStoreList(int Store_Type_Id, int Project_Id);

        [OperationContract]
        [WebGet(UriTemplate = "GetMaterialCategoryList?GUID={GUID}", ResponseFormat = WebMessageFormat.Json)]
        MaterialCategoryListResponse GetMaterialCategoryList(int GUID);

        [OperationContract]
        [WebGet(UriTemplate = "GetMaterialList?LibNo={LibNo}&McatId={McatId}", ResponseFormat = WebMessageFormat.Json)]
        MaterialListResponse GetMaterialList(int LibNo, int McatId);

        [OperationContract]
        [WebGet(UriTemplate = "GetEquipmentList?EquipLibNo={EquipLibNo}&Project_Id={Project_Id}&For_ERN={For_ERN}&ERN_Type_Id={ERN_Type_Id}", ResponseFormat = WebMessageFormat.Json)]
        EquipmentListResponse GetEquipmentList(int EquipLibNo, int Project_Id, int For_ERN, int ERN_Type_Id);

        /// <summary>
        /// This returns the same EquipmentListResponse as the GET GetEquipmentList, but takes its
        /// criteria as a JSON string body instead of four query integers.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetEquipmentListSearch", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        EquipmentListResponse GetEquipmentListSearch(string objData);

        [OperationContract]
        [WebGet(UriTemplate = "GetEquipmentLibraryList?Lib_No={Lib_No}&EquipType={EquipType}", ResponseFormat = WebMessageFormat.Json)]
        EquipmentLibraryListResponse GetEquipmentLibraryList(int Lib_No, int EquipType);

        [OperationContract]
        [WebGet(UriTemplate = "GetMaintenanceTypeList", ResponseFormat = WebMessageFormat.Json)]
        MaintenanceTypeListResponse GetMaintenanceTypeList();

        [OperationContract]
        [WebGet(UriTemplate = "GetVehicleList?MaterialCatId={MaterialCatId}", ResponseFormat = WebMessageFormat.Json)]
        VehicleListResponse GetVehicleList(int MaterialCatId);

        /// <summary>
        /// Project_Ids is a string, so several ids travel as one query value whose format the
        /// contract does not fix. Any character such as &amp; inside it must be URL-encoded, or it
        /// splits the query.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetWONoList?Project_Ids={Project_Ids}&Contractor_Id={Contractor_Id}&Is_Approved={Is_Approved}&For_ERN={For_ERN}&For_Bill={For_Bill}", ResponseFormat = WebMessageFormat.Json)]
        WONoListResponse GetWONoList(string Project_Ids, int Contractor_Id, int Is_Approved, int For_ERN, int For_Bill);

        [OperationContract]
        [WebGet(UriTemplate = "GetUserList", ResponseFormat = WebMessageFormat.Json)]
        UserListResponse GetUserList();

        [OperationContract]
        [WebGet(UriTemplate = "GetERNTypeList?Mode_type={Mode_type}", ResponseFormat = WebMessageFormat.Json)]
        ERNTypeListResponse GetERNTypeList(int Mode_type);

        [OperationContract]
        [WebGet(UriTemplate = "GetTaxSchemeList?GUID={GUID}", ResponseFormat = WebMessageFormat.Json)]
        TaxSchemeListResponse GetTaxSchemeList(int GUID);

        [OperationContract]
        [WebGet(UriTemplate = "GetHSNSACList", ResponseFormat = WebMessageFormat.Json)]
        HSNSACListResponse GetHSNSACList();

        /// <summary>
        /// Amount is a decimal parsed from the query string in invariant form. So Amount=1250.50 is
        /// accepted, while 1250,50 fails conversion before the method runs.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetTaxCalculationDetails?Tax_Scheme_Id={Tax_Scheme_Id}&Amount={Amount}", ResponseFormat = WebMessageFormat.Json)]
        TaxCalculationResponse GetTaxCalculationDetails(int Tax_Scheme_Id, decimal Amount);

        [OperationContract]
        [WebGet(UriTemplate = "GetServiceRequestTypeList", ResponseFormat = WebMessageFormat.Json)]
        ServiceRequestTypeListResponse GetServiceRequestTypeList();

        /// <summary>
        /// This returns the same StoreListResponse as GetStoreList but takes two more arguments.
        /// The query name is Equi_Id as spelled here, not Equip_Id.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetEquipMentStoreList?Store_Type_Id={Store_Type_Id}&Project_Id={Project_Id}&For_Allocation={For_Allocation}&Equi_Id={Equi_Id}", ResponseFormat = WebMessageFormat.Json)]
        StoreListResponse GetEquipMentStoreList(int Store_Type_Id, int Project_Id, int For_Allocation, int Equi_Id);

        [OperationContract]
        [WebGet(UriTemplate = "GetChallanNoList?Project_Id={Project_Id}&Contractor_Id={Contractor_Id}&Equip_ID={Equip_ID}&WH_ID={WH_ID}&Allocation_Type_Id={Allocation_Type_Id}", ResponseFormat = WebMessageFormat.Json)]
        ChallanNoListResponse GetChallanNoList(int Project_Id, int Contractor_Id, int Equip_ID, int WH_ID, int Allocation_Type_Id);

        /// <summary>
        /// As with GetWONoList, Project_Ids is one string value and must be URL-encoded if it holds
        /// reserved characters.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetMBNoList?Project_Ids={Project_Ids}&Contractor_Id={Contractor_Id}&WH_ID={WH_ID}", ResponseFormat = WebMessageFormat.Json)]
        MBNoListResponse GetMBNoList(string Project_Ids, int Contractor_Id, int WH_ID);

        /// <summary>
        /// This GET shares its name and OperatorListResponse with the POST GetOperatorList of
        /// IMasterServices. They remain separate routes on separate contracts.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetOperatorList?GUID={GUID}&For_ERN={For_ERN}", ResponseFormat = WebMessageFormat.Json)]
        OperatorListResponse GetOperatorList(int GUID, int For_ERN);
    }
}
