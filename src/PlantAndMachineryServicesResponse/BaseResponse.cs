/*
 * Reply envelope inherited by every response class here.
 */
namespace PlantAndMachineryServicesResponse
{
    public class BaseResponse
    {
        public bool IsSuccess { get; set; }
        public string ClientMessage { get; set; }
        public string Data { get; set; }
    }
}
