/*
 * Policy type lookup rows and a policy record per equipment, holding the policy number and dates
 * as strings and Premium_Amount as a decimal. Nothing here checks that the dates parse or that
 * To_Date follows From_Date.
 */
namespace HighriseEntityFramework
{
    public class PolicymasterData
    {
        public int Policy_Type_Id { get; set; }
        public string Policy_Type_Name { get; set; }
    }

    public class PolicyDetails
    {
        public int Policy_Id { get; set; }
        public int Equip_Id { get; set; }
        public int Policy_Type_Id { get; set; }
        public string Policy_Type_Name { get; set; }
        public string Policy_No { get; set; }
        public string From_Date { get; set; }
        public string To_Date { get; set; }
        public decimal Premium_Amount { get; set; }
        public int GUID { get; set; }
        public int TOTAL_ROWS { get; set; }
    }
}
