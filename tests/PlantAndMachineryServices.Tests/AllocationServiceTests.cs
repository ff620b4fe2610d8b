/*
 * Runs AllocationService end to end against the database. The tests save allocations from JSON
 * bodies, browse them with filters and paging, list them for return notes by work order and by
 * store, and send a body that is not JSON. Every saved row uses the class's Project value as its
 * Equip_Id, and the rows are then looked up by project number.
 */
using PlantAndMachineryServices;
using Xunit;

namespace PlantAndMachineryServices.Tests
{
    public class AllocationServiceTests
    {
        // Each test uses a project number of its own, and the equipment of that number (past any new equipment's id), so that its rows are the only ones it sees.
        private static readonly int Project = new System.Random().Next(100000, 900000);

        /// <summary>
        /// Saves an allocation of equipment Project to the given project, store and work order,
        /// where 0 means none, and returns the service's Data string.
        /// </summary>
        private static string Save(int project, int store, int wo)
        {
            return new AllocationService().SaveEquipmentAllocation("{\"Equip_Id\":" + Project + ",\"Project_No\":" + project + ",\"Store_No\":" + store
                + ",\"WO_No\":" + wo + ",\"Allocation_Date\":\"2026-12-01\"}").Data;
        }

        [Fact]
        public void SavedAllocationsAreBrowsedAndFiltered()
        {
            var saved = new AllocationService().SaveEquipmentAllocation("{\"Equip_Id\":" + Project + ",\"Project_No\":" + Project + ",\"Store_No\":1,\"Allocation_Date\":\"2026-12-01\"}");
            Assert.True(saved.IsSuccess);
            Assert.Equal("Success", saved.ClientMessage);
            // Data is the equipment id and the project number joined by '#'. Both are Project
            // here, so a Project of 123456 gives 123456#123456.
            Assert.Equal(Project + "#" + Project, saved.Data);
            Save(Project, 2, 0);

            // The browse by project sees both rows saved above, and the date comes back as
            // yyyy-MM-dd text.
            var all = new AllocationService().GetEquipAllocationBrowseData("{\"Project_No\":" + Project + ",\"PageIndex\":1,\"PageSize\":10}");
            Assert.Equal(2, all.TotalRecordCount);
            Assert.Equal("2026-12-01", all.lstEquipmentAllocationBrowseData[0].Allocation_Date);

            var one = new AllocationService().GetEquipAllocationBrowseData("{\"Project_No\":" + Project + ",\"Store_No\":2,\"PageIndex\":1,\"PageSize\":10}");
            Assert.Equal(1, one.TotalRecordCount);

            // Page 2 with PageSize 1 holds exactly one row, while TotalRecordCount still counts
            // both matching rows.
            var page2 = new AllocationService().GetEquipAllocationBrowseData("{\"Project_No\":" + Project + ",\"PageIndex\":2,\"PageSize\":1}");
            Assert.Single(page2.lstEquipmentAllocationBrowseData);
            Assert.Equal(2, page2.TotalRecordCount);
        }

        [Fact]
        public void ReturnNoteListsAllocationsByWorkOrderAndByStore()
        {
            // Uses a project one above the class's, so this test's rows stay apart from the first
            // test's.
            int project = Project + 1;
            Save(project, 3, 0);
            Save(project, 4, 77);

            // Only the allocation saved with work order 77 is listed by work order; the one saved
            // with WO_No 0 is left out.
            var byWo = new AllocationService().GetWODetails_ForERNData("{\"Project_No\":" + project + "}");
            Assert.True(byWo.IsSuccess);
            Assert.Equal(77, Assert.Single(byWo.lstWoERNDetails).WO_No);

            // The store filter keeps only the row saved with store 3 out of the project's two.
            var byStore = new AllocationService().GetAllocateStoreDetails_ForERNData("{\"Project_No\":" + project + ",\"Store_No\":3}");
            Assert.Equal(3, Assert.Single(byStore.lstAllocationERNDetails).Store_No);
        }

        [Fact]
        public void BodyThatIsNotJsonAnswersFailure()
        {
            // A malformed body does not throw: the service answers with a failed response whose
            // message mentions deserializing.
            var response = new AllocationService().SaveEquipmentAllocation("not json");
            Assert.False(response.IsSuccess);
            Assert.Contains("deserializing", response.ClientMessage);
        }
    }
}
