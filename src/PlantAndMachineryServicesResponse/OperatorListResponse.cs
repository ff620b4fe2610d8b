/*
 * Operator browse reply: a Result list plus a separately assigned TotalRecordCount.
 */
using System.Collections.Generic;
using HighriseEntityFramework.Master;

namespace PlantAndMachineryServicesResponse
{
    public class OperatorListResponse : BaseResponse
    {
        public List<OperatorList> Result { get; set; }
        public int TotalRecordCount { get; set; }
    }
}
