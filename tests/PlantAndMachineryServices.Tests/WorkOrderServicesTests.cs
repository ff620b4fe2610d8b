/*
 * Drives WorkOrderServices from approved service requests through saving, browsing, approving,
 * cancelling and allocating work orders. A static random base is shared by the whole class, and
 * each test adds its own offset, 0 to 4, to get a project that only it uses. ApprovedRequest seeds
 * an equipment and an approved request with raw SQL. SaveWo saves a work order for that request
 * and reads its WO_Id back from the project's browse, so each test has exactly one work order.
 */
using BusinessLogicLayer;
using Xunit;

namespace PlantAndMachineryServices.Tests
{
    public class WorkOrderServicesTests
    {
        // Each test uses a project number of its own, so that its rows are the only ones it sees.
        private static readonly int Project = new System.Random().Next(100000, 900000) * 10;

        /// <summary>Inserts an equipment and an approved service request of it (the ServiceRequest service owns them).</summary>
        private static int ApprovedRequest(int project)
        {
            new WorkOrderServices();
            object equip = DBConnectionBL.ExecuteScalar("INSERT INTO equipment (Equip_Code, Equip_Name) VALUES ('EQ' || @Project_No, 'Crane') RETURNING Equip_Id", new { Project_No = project });
            // Status 1 marks the request as approved. The returned id is unboxed straight to int,
            // so the driver must hand back an int for this key.
            return (int)DBConnectionBL.ExecuteScalar(@"INSERT INTO service_request (SR_No, Equip_Id, Project_No, SR_Date, Status)
                VALUES ('SR' || @Project_No, @Equip_Id, @Project_No, '2026-12-01', 1) RETURNING SR_Id", new { Project_No = project, Equip_Id = equip });
        }

        private static string Filter(int project)
        {
            return "{\"Project_No\":" + project + ",\"PageIndex\":1,\"PageSize\":10}";
        }

        private static int SaveWo(int project, int sr)
        {
            new WorkOrderServices().SaveWo("{\"Contractor_Id\":3,\"Project_No\":" + project + ",\"WO_Date\":\"2026-12-02\",\"lstWODetails\":[{\"SR_Id\":" + sr + ",\"Amount\":1500.5}]}");
            // Reads the first browse row, which is the only work order in a project that this test
            // owns.
            return new WorkOrderServices().GetWOBrowseData(Filter(project)).Result[0].WO_Id;
        }

        private static string Status(int wo, int status)
        {
            // Returns only the ClientMessage, "Success" or "Fail" in the tests below.
            return new WorkOrderServices().ApproveCancelWO("{\"WO_Id\":" + wo + ",\"Status\":" + status + "}").ClientMessage;
        }

        [Fact]
        public void ApprovedRequestsWithoutWorkOrderAreListedAndTakenByASavedWorkOrder()
        {
            int sr = ApprovedRequest(Project);
            var equipment = new WorkOrderServices().GetEquipmentRequestData(Filter(Project));
            // The seeded equipment is listed because its approved request has no work order yet.
            Assert.Equal(1, equipment.TotalRecordCount);
            Assert.Equal("EQ" + Project, equipment.Result[0].Equip_Code);
            Assert.Equal(sr, Assert.Single(new WorkOrderServices().GetEquipmentServiceRequestData(Filter(Project)).Result).SR_Id);
            Assert.Equal("2026-12-01", Assert.Single(new WorkOrderServices().GetEquipmentServiceRequestDataForWO(Filter(Project)).Result).SR_Date);

            // Saved without WO_Date, unlike SaveWo.
            var saved = new WorkOrderServices().SaveWo("{\"Contractor_Id\":3,\"Project_No\":" + Project + ",\"lstWODetails\":[{\"SR_Id\":" + sr + ",\"Amount\":10}]}");
            Assert.True(saved.IsSuccess);
            // Data must end in "#3".
            Assert.EndsWith("#3", saved.Data);
            // Once a work order takes the request, the equipment drops out of the list.
            Assert.Equal(0, new WorkOrderServices().GetEquipmentRequestData(Filter(Project)).TotalRecordCount);
        }

        [Fact]
        public void SavedWorkOrderIsBrowsedAndReadWithItsLines()
        {
            int project = Project + 1, sr = ApprovedRequest(project), wo = SaveWo(project, sr);
            var browse = new WorkOrderServices().GetWOBrowseData(Filter(project));
            Assert.Equal(1, browse.TotalRecordCount);
            // The line amount of 1500.5 shows up as the work order's Amount in the browse.
            Assert.Equal(1500.5m, browse.Result[0].Amount);

            var details = new WorkOrderServices().GetWODetailsData("{\"WO_Id\":" + wo + "}").Result;
            // A newly saved work order has Status 0.
            Assert.Equal(0, details.Status);
            Assert.Equal(sr, Assert.Single(details.lstWODetails).SR_Id);
        }

        [Fact]
        public void ApprovedWorkOrderIsAllocatedToTheStore()
        {
            int project = Project + 2, wo = SaveWo(project, ApprovedRequest(project));
            Assert.Equal("Success", Status(wo, 1));
            Assert.Equal(1, new WorkOrderServices().GetWOBrowseData(Filter(project)).Result[0].Status);

            // Allocation to store 4 only succeeds once the work order is approved.
            Assert.True(new WorkOrderServices().AllocateWO("{\"WO_Id\":" + wo + ",\"Store_No\":4}").IsSuccess);
            // The WO_Id is what is sent as WO_No here.
            var allocated = new AllocationService().GetWODetails_ForERNData("{\"Project_No\":" + project + ",\"WO_No\":" + wo + "}");
            Assert.Single(allocated.lstWoERNDetails);
        }

        [Fact]
        public void PendingOrUnknownWorkOrderIsNotAllocated()
        {
            int project = Project + 3, wo = SaveWo(project, ApprovedRequest(project));
            var pending = new WorkOrderServices().AllocateWO("{\"WO_Id\":" + wo + ",\"Store_No\":4}");
            Assert.False(pending.IsSuccess);
            // A pending work order, Status 0, is refused with "Fail", and so is an id that does
            // not exist.
            Assert.Equal("Fail", pending.ClientMessage);
            Assert.False(new WorkOrderServices().AllocateWO("{\"WO_Id\":-1,\"Store_No\":4}").IsSuccess);
        }

        [Fact]
        public void CancelledWorkOrderFreesItsRequestsAndCannotBeCancelledAgain()
        {
            int project = Project + 4, wo = SaveWo(project, ApprovedRequest(project));
            Assert.Equal("Success", Status(wo, 2));
            Assert.Equal(2, new WorkOrderServices().GetWOBrowseData(Filter(project)).Result[0].Status);
            // Cancelling with Status 2 frees the request, so the equipment is listed again.
            Assert.Equal(1, new WorkOrderServices().GetEquipmentRequestData(Filter(project)).TotalRecordCount);
            // A second cancel of the same work order fails.
            Assert.Equal("Fail", Status(wo, 2));
        }
    }
}
