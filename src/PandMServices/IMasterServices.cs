/*
 * Declares the WCF REST contract for maintaining the equipment masters: manufacturers, equipment
 * categories, statutory items, equipment stores, store types and operators. Each master gets the
 * same three operations: a list that returns its own response type, an InsertUpdate that answers
 * with BaseResponse, and a Delete that answers with BaseResponse. All eighteen are POSTs taking
 * one JSON string body named strdata. One client helper can therefore post to any of them by
 * changing only the route.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PlantAndMachineryServicesResponse;

/// <summary>
/// This interface contains all methods of the equipment master web services (list, save, delete of each master).
/// </summary>
namespace PlantAndMachineryServices
{
    /// <summary>
    /// Each InsertUpdate names a single operation for both insert and update, and its body is its
    /// only input. The choice between the two must come from that body, since the contract offers
    /// no separate create route.
    /// </summary>
    [ServiceContract]
    public interface IMasterServices
    {
        /// <summary>
        /// The spelling Manufacture here differs from SaveManufacturer and GetManufacturer_List in
        /// the other contracts, so each route must be called exactly as written.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetManufactureList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ManufactureListResponse GetManufactureList(string strdata);

        /// <summary>
        /// The body is a JSON string literal, so the record is sent serialised, then quoted and
        /// escaped as one string value.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertUpdateManufacture", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse InsertUpdateManufacture(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteManufacture", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse DeleteManufacture(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetEquipmentCategoryList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        EquipmentCategoryListResponse GetEquipmentCategoryList(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertUpdateEquipmentCategory", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse InsertUpdateEquipmentCategory(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteEquipmentCategory", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse DeleteEquipmentCategory(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetEquipmentStatutoryList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        EquipmentStatutoryListResponse GetEquipmentStatutoryList(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertUpdateEquipmentStatutory", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse InsertUpdateEquipmentStatutory(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteEquipmentStatutory", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse DeleteEquipmentStatutory(string strdata);

        /// <summary>
        /// This is not the GET GetEquipMentStoreList of IMasterLibraryServices. The names differ
        /// only in the case of one letter, and this one is a POST with a body rather than query
        /// arguments.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetEquipmentStoreList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        EquipmentStoreListResponse GetEquipmentStoreList(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertUpdateEquipmentStore", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse InsertUpdateEquipmentStore(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteEquipmentStore", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse DeleteEquipmentStore(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetStoreTypeList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        StoreTypeListResponse GetStoreTypeList(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertUpdateStoreType", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse InsertUpdateStoreType(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteStoreType", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse DeleteStoreType(string strdata);

        /// <summary>
        /// This shares its name and OperatorListResponse with the GET GetOperatorList of
        /// IMasterLibraryServices. It takes a JSON string body instead of GUID and For_ERN in the
        /// query.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetOperatorList", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        OperatorListResponse GetOperatorList(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertUpdateOperator", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse InsertUpdateOperator(string strdata);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "DeleteOperator", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        BaseResponse DeleteOperator(string strdata);
    }
}
