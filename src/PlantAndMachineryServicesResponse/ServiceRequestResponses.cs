/*
 * Service-request replies. Lookup and list replies use Result, while the two browse replies use
 * lstServiceRequestBrowse together with a TotalRecordCount. Only the master-details reply carries
 * a single object instead of a list.
 */
using System.Collections.Generic;
using HighriseEntityFramework.ServiceRequest;

namespace PlantAndMachineryServicesResponse
{
    public class Maintenance_TypeListResponse : BaseResponse
    {
        public List<Maintenance_TypeList> Result { get; set; }
    }

    public class FrequencyListResponse : BaseResponse
    {
        public List<FrequencyList> Result { get; set; }
    }

    public class ServiceRequestUsersListResponse : BaseResponse
    {
        public List<ServiceRequestUsersList> Result { get; set; }
    }

    public class ServiceRequestBrowseResponse : BaseResponse
    {
        public List<ServiceRequestBrowseData> lstServiceRequestBrowse { get; set; }
        public int TotalRecordCount { get; set; }
    }

    public class WOListResponse : BaseResponse
    {
        public List<WOList> Result { get; set; }
    }

    public class ServiceReqMasterListResponse : BaseResponse
    {
        /// <summary>
        /// Same element type as the browse-master reply, but without a total count and under a
        /// different key.
        /// </summary>
        public List<ServiceRequestMasterBrowseData> Result { get; set; }
    }

    public class ServiceRequestBrowseMasterResponse : BaseResponse
    {
        public List<ServiceRequestMasterBrowseData> lstServiceRequestBrowse { get; set; }
        public int TotalRecordCount { get; set; }
    }

    public class ServiceReqMasterDetailsResponse : BaseResponse
    {
        /// <summary>
        /// A single header object, so this key serializes as an object instead of an array; it is
        /// null if left unassigned.
        /// </summary>
        public ServiceRequestMasterHeader Result { get; set; }
    }
}
