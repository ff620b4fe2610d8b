/*
 * Exercises OperationServices against a live database: material issues and stock, logbooks, meter
 * readings, equipment tasks and work done. Each test seeds rows with raw SQL through
 * DBConnectionBL, then drives the service with hand-built JSON strings and checks what it returns.
 * xUnit builds a new instance for every test, so each test gets its own random project number, and
 * its filters on that number only see its own rows. Logbook ids come from the Data string that
 * InsertUpdateLogbook returns, and the later logbook calls are keyed by that id.
 */
using System;
using BusinessLogicLayer;
using Xunit;

namespace PlantAndMachineryServices.Tests
{
    public class OperationServicesTests
    {
        private readonly OperationServices service = new OperationServices();
        /// <summary>
        /// Drawn from 100000 to 899999 for each test instance. Tests that need a second project use
        /// project + 1.
        /// </summary>
        private readonly int project = new Random().Next(100000, 900000);

        /// <summary>
        /// Runs an INSERT ... RETURNING (or any scalar query) and converts the single returned
        /// value to an int, whatever numeric type the driver hands back.
        /// </summary>
        private static int Id(string sql, object values = null)
        {
            return Convert.ToInt32(DBConnectionBL.ExecuteScalar(sql, values));
        }

        private static int Equipment()
        {
            return Id("INSERT INTO equipment (Equip_Name) VALUES ('Excavator op') RETURNING Equip_Id");
        }

        private int LogBook(int equip, string date)
        {
            // Saves a new logbook for this test's project and parses the service's Data string as
            // the new LogBook_Id, so a save that does not return a number throws here.
            return int.Parse(service.InsertUpdateLogbook("{\"Equip_Id\":" + equip + ",\"Project_No\":" + project + ",\"LogBook_Date\":\"" + date + "\"}").Data);
        }

        [Fact]
        public void MaterialIssueIsSavedBrowsedFilteredAndDeletedAndLowersTheStock()
        {
            int category = Id("INSERT INTO material_category (Material_Category_Name) VALUES ('Fuel') RETURNING Material_Category_Id");
            int material = Id("INSERT INTO material (Material_Name, Material_Category_Id, Lib_No) VALUES ('Diesel', @C, 3) RETURNING Material_No", new { C = category });
            // Stocks 100 units of the material in the store whose number equals the project
            // number, which is the Store_No used by the first issue below.
            Id("INSERT INTO material_stock (Store_No, Material_No, Quantity) VALUES (@S, @M, 100) RETURNING 1", new { S = project, M = material });
            // GetMaterialCateDetails must match the material on the Lib_No 3 it was inserted with.
            Assert.Equal("Fuel", Assert.Single(service.GetMaterialCateDetails(3, material).Result).Material_Category_Name);

            string lines = ",\"lstIssueMaterial\":[{\"Material_No\":" + material + ",\"Quantity\":30},{\"Material_No\":" + material + ",\"Quantity\":5}]}";
            Assert.True(service.InsertUpdateIssueMaterial("{\"Equip_Id\":1,\"Project_No\":" + project + ",\"Store_No\":" + project + ",\"Issue_Date\":\"2026-12-01\"" + lines).IsSuccess);
            // Same two lines under project + 1 with no Store_No; its result is not checked, and
            // the stock assert below shows it leaves this project's store alone.
            service.InsertUpdateIssueMaterial("{\"Equip_Id\":1,\"Project_No\":" + (project + 1) + lines);
            // Only the first issue lowers the stock: 100 - 30 - 5 = 65.
            Assert.Equal(65m, Assert.Single(service.GetMaterialDetails(project, material).Result).Stock_Qty);

            // Both issue lines count toward the total of 2; page 2 of size 1 holds exactly the
            // second line.
            var browse = service.GetMaterialIssueBrowse("{\"Project_No\":" + project + ",\"PageIndex\":2,\"PageSize\":1}");
            Assert.Equal(2, browse.TotalRecordCount);
            var row = Assert.Single(browse.Result);
            Assert.Equal("Diesel", row.Material_Name);
            // Both lines are dated 2026-12-01, so a To_Date of 2026-11-30 filters them all out.
            Assert.Empty(service.GetMaterialIssueBrowse("{\"Project_No\":" + project + ",\"To_Date\":\"2026-11-30\"}").Result);

            // Deleting by the Issue_Id of one browse row must empty the whole browse, so both
            // lines share that Issue_Id.
            Assert.True(service.DeleteIssueMaterial("{\"Issue_Id\":" + row.Issue_Id + "}").IsSuccess);
            Assert.Empty(service.GetMaterialIssueBrowse("{\"Project_No\":" + project + "}").Result);
        }

        [Fact]
        public void LogbookEquipmentAreThoseAllocatedToTheProjectNow()
        {
            int equip = Equipment(), moved = Equipment(), returned = Equipment();
            var allocation = new AllocationService();
            // An open allocation with no Return_Date is the only kind that should count as
            // current.
            allocation.SaveEquipmentAllocation("{\"Equip_Id\":" + equip + ",\"Project_No\":" + project + "}");
            // moved is returned from this project and then allocated to project + 1, so it belongs
            // to project + 1 now.
            allocation.SaveEquipmentAllocation("{\"Equip_Id\":" + moved + ",\"Project_No\":" + project + ",\"Return_Date\":\"2026-11-20\"}");
            allocation.SaveEquipmentAllocation("{\"Equip_Id\":" + moved + ",\"Project_No\":" + (project + 1) + "}");
            allocation.SaveEquipmentAllocation("{\"Equip_Id\":" + returned + ",\"Project_No\":" + project + ",\"Return_Date\":\"2026-11-20\"}");

            // Only equip is listed for the project; moved and returned both carry a Return_Date
            // here.
            Assert.Equal(equip, Assert.Single(service.GetLogbookEquipmentList("{\"Project_No\":" + project + "}").Result).Equip_Id);
            Assert.Equal(project + 1, Assert.Single(service.GetEquipmentDetails("{\"Equip_Id\":" + moved + "}").Result).Project_No);
            Assert.Equal(project + 1, Assert.Single(service.GetCurrentProjectByEquipmentId(moved).Result).Project_No);
        }

        [Fact]
        public void LogbookIsSavedReturnedBrowsedExportedAndDeleted()
        {
            int equip = Equipment(), other = Equipment();
            int id = LogBook(equip, "2026-12-01");
            LogBook(other, "2026-12-02");
            // LogBook_Date comes back as a plain yyyy-MM-dd string.
            Assert.Equal("2026-12-01", Assert.Single(service.GetLogBookDetails("{\"LogBook_Id\":" + id + "}").Result).LogBook_Date);

            string filter = "{\"Project_No\":" + project + ",\"PageIndex\":1,\"PageSize\":1";
            var page = service.GetLogBookBrowseDetails(filter + "}");
            Assert.Equal(2, page.TotalRecordCount);
            // Page 1 of size 1 holds the logbook dated 2026-12-02, so the newest date comes first.
            Assert.Equal(other, Assert.Single(page.Result).Equip_Id);
            Assert.Equal(id, Assert.Single(service.GetLogBookBrowseDetails(filter + ",\"Equip_Id\":" + equip + "}").Result).LogBook_Id);
            Assert.Equal(other, Assert.Single(service.GetLogBookBrowseDetails(filter + ",\"From_Date\":\"2026-12-02\"}").Result).Equip_Id);
            // The export ignores the PageSize of 1 and returns both logbooks.
            Assert.Equal(2, service.GetLogBookExportData(filter + "}").Result.Count);

            Assert.True(service.DeleteLogbook("{\"LogBook_Id\":" + id + "}").IsSuccess);
            Assert.Empty(service.GetLogBookDetails("{\"LogBook_Id\":" + id + "}").Result);
        }

        [Fact]
        public void RefusedSavesAnswerTheirReason()
        {
            var logBook = service.InsertUpdateLogbook("{\"LogBook_Id\":-1}");
            Assert.False(logBook.IsSuccess);
            Assert.Equal("Logbook entry does not exist", logBook.ClientMessage);
            Assert.False(service.InsertUpdateLogbookWorkDone("{\"LogBook_Id\":-1}").IsSuccess);
            Assert.Equal("Material issue does not exist", service.InsertUpdateIssueMaterial("{\"Issue_Id\":-1}").ClientMessage);
            // Truncated JSON must come back as a failed result and not as an exception.
            Assert.False(service.InsertUpdateIssueMaterial("{\"Issue_Id\":").IsSuccess);
        }

        [Fact]
        public void MeterReadingsOfAllocatedMetersAreSavedAndReturned()
        {
            int equip = Equipment();
            int meter = Id("INSERT INTO meter (Meter_Name) VALUES ('Hour meter') RETURNING Meter_Id");
            int allocated = Id("INSERT INTO meter_allocation (Equip_Id, Meter_Id) VALUES (@E, @M) RETURNING Meter_Allocation_Id", new { E = equip, M = meter });
            Assert.Equal(allocated, Assert.Single(service.GetEquipAllocatedMeterList(project, equip, 1).Result).Meter_Allocation_Id);
            Assert.Equal("Hour meter", Assert.Single(service.GetMeterDetails(allocated, 1).Result).Meter_Name);

            int id = LogBook(equip, "2026-12-01");
            string readings = "{\"LogBook_Id\":" + id + ",\"lstMeterReading\":[{\"Meter_Allocation_Id\":" + allocated + ",\"Closing_Reading\":";
            // Saving a second reading for the same allocation replaces the first, since the
            // details below hold a single row with 18.25.
            service.InsertUpdateLogbookMeterReading(readings + "12}]}");
            // The service answers with the logbook id as its Data.
            Assert.Equal(id.ToString(), service.InsertUpdateLogbookMeterReading(readings + "18.25}]}").Data);
            Assert.Equal(18.25m, Assert.Single(service.GetLogbookEquipmentMeterDetails("{\"LogBook_Id\":" + id + "}").Result).Closing_Reading);
        }

        [Fact]
        public void TasksAreListedAndTheirWorkDoneSavedAndReturned()
        {
            int equip = Equipment();
            int task = Id("INSERT INTO equipment_task (Equip_Id, Task_Name) VALUES (@E, 'Dig trench') RETURNING Task_Id", new { E = equip });
            // The second task is inserted with Task_Status 2; the first keeps the table default.
            Id("INSERT INTO equipment_task (Equip_Id, Task_Name, Task_Status) VALUES (@E, 'Level site', 2) RETURNING Task_Id", new { E = equip });
            Assert.Equal(2, service.GetLogBookTaskList(0, equip, 1, 0, null, 1, 10).Result.Count);
            // Of the two, only the call with 1 and the search text "trench" must narrow the list
            // to the Dig trench task.
            Assert.Equal(task, Assert.Single(service.GetLogBookTaskList(0, equip, 1, 1, "trench", 1, 10).Result).Task_Id);
            Assert.Equal("Dig trench", Assert.Single(service.GetTaskDetails(equip, task).Result).Task_Name);

            int id = LogBook(equip, "2026-12-01");
            Assert.True(service.InsertUpdateLogbookWorkDone("{\"LogBook_Id\":" + id + ",\"lstWorkDone\":[{\"Task_Id\":" + task + ",\"Work_Hours\":6.5}]}").IsSuccess);
            Assert.Equal("Dig trench", Assert.Single(service.GetLogbookEquipmentTaskDetails("{\"LogBook_Id\":" + id + "}").Result).Task_Name);
        }
    }
}
