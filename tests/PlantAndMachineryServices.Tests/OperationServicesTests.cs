using System;
using BusinessLogicLayer;
using Xunit;

namespace PlantAndMachineryServices.Tests
{
    public class OperationServicesTests
    {
        private static readonly Random Random = new Random();
        private readonly OperationServices service = new OperationServices();
        private readonly int project = Random.Next(100000, 900000);

        private static int Id(string sql, object values = null)
        {
            return Convert.ToInt32(DBConnectionBL.ExecuteScalar(sql, values));
        }

        private static int Equipment()
        {
            return Id("INSERT INTO equipment (Equip_Code, Equip_Name) VALUES ('OP', 'Excavator op test') RETURNING Equip_Id");
        }

        private int LogBook(int equip, string date)
        {
            return int.Parse(service.InsertUpdateLogbook("{\"Equip_Id\":" + equip + ",\"Project_No\":" + project + ",\"LogBook_Date\":\"" + date + "\"}").Data);
        }

        [Fact]
        public void MaterialStockAndCategoryAreGiven()
        {
            int category = Id("INSERT INTO material_category (Material_Category_Name) VALUES ('Lubricants') RETURNING Material_Category_Id");
            int material = Id("INSERT INTO material (Material_Name, Material_Category_Id, Lib_No) VALUES ('Grease', @C, 3) RETURNING Material_No", new { C = category });
            Id("INSERT INTO material_stock (Store_No, Material_No, Quantity) VALUES (@S, @M, 40) RETURNING Material_No", new { S = project, M = material });

            var stock = Assert.Single(service.GetMaterialDetails(project, material).Result);
            Assert.Equal(40m, stock.Stock_Qty);
            Assert.Equal("Grease", stock.Material_Name);
            Assert.Equal("Lubricants", Assert.Single(service.GetMaterialCateDetails(3, material).Result).Material_Category_Name);
            Assert.Empty(service.GetMaterialCateDetails(4, material).Result);
        }

        [Fact]
        public void MaterialIssueIsSavedBrowsedFilteredAndDeleted()
        {
            int equip = Equipment();
            int material = Id("INSERT INTO material (Material_Name) VALUES ('Diesel') RETURNING Material_No");
            Id("INSERT INTO material_stock (Store_No, Material_No, Quantity) VALUES (@S, @M, 100) RETURNING Material_No", new { S = project, M = material });
            var saved = service.InsertUpdateIssueMaterial("{\"Equip_Id\":" + equip + ",\"Project_No\":" + project + ",\"Store_No\":" + project
                + ",\"Issue_Date\":\"2026-12-01\",\"lstIssueMaterial\":[{\"Material_No\":" + material + ",\"Quantity\":30},{\"Material_No\":" + material + ",\"Quantity\":5}]}");
            Assert.True(saved.IsSuccess);
            service.InsertUpdateIssueMaterial("{\"Equip_Id\":" + equip + ",\"Project_No\":" + (project + 1) + ",\"Store_No\":1,\"lstIssueMaterial\":[]}");

            var browse = service.GetMaterialIssueBrowse("{\"Project_No\":" + project + ",\"PageIndex\":2,\"PageSize\":1}");
            Assert.Equal(2, browse.TotalRecordCount);
            var row = Assert.Single(browse.Result);
            Assert.Equal("Diesel", row.Material_Name);
            Assert.Equal("2026-12-01", row.Issue_Date);
            Assert.Empty(service.GetMaterialIssueBrowse("{\"Project_No\":" + project + ",\"To_Date\":\"2026-11-30\"}").Result);
            Assert.Equal(65m, service.GetMaterialDetails(project, material).Result[0].Stock_Qty);

            Assert.True(service.DeleteIssueMaterial("{\"Issue_Id\":" + row.Issue_Id + "}").IsSuccess);
            Assert.Empty(service.GetMaterialIssueBrowse("{\"Project_No\":" + project + "}").Result);
            Assert.Equal("Material issue does not exist", service.DeleteIssueMaterial("{\"Issue_Id\":" + row.Issue_Id + "}").ClientMessage);
        }

        [Fact]
        public void LogbookEquipmentAreThoseAllocatedToTheProjectNow()
        {
            int equip = Equipment(), moved = Equipment();
            var allocation = new AllocationService();
            allocation.SaveEquipmentAllocation("{\"Equip_Id\":" + equip + ",\"Project_No\":" + project + ",\"Allocation_Date\":\"2026-12-01\"}");
            allocation.SaveEquipmentAllocation("{\"Equip_Id\":" + moved + ",\"Project_No\":" + project + ",\"Allocation_Date\":\"2026-11-01\",\"Return_Date\":\"2026-11-20\"}");
            allocation.SaveEquipmentAllocation("{\"Equip_Id\":" + moved + ",\"Project_No\":" + (project + 1) + ",\"Allocation_Date\":\"2026-11-21\"}");

            Assert.Equal(equip, Assert.Single(service.GetLogbookEquipmentList("{\"Project_No\":" + project + "}").Result).Equip_Id);
            var details = Assert.Single(service.GetEquipmentDetails("{\"Equip_Id\":" + moved + "}").Result);
            Assert.Equal("Excavator op test", details.Equip_Name);
            Assert.Equal(project + 1, details.Project_No);
            Assert.Equal(project + 1, Assert.Single(service.GetCurrentProjectByEquipmentId(moved).Result).Project_No);
        }

        [Fact]
        public void LogbookIsSavedReturnedBrowsedExportedAndDeleted()
        {
            int equip = Equipment(), other = Equipment();
            int id = LogBook(equip, "2026-12-01");
            LogBook(other, "2026-12-02");

            var one = Assert.Single(service.GetLogBookDetails("{\"LogBook_Id\":" + id + "}").Result);
            Assert.Equal("2026-12-01", one.LogBook_Date);
            Assert.Equal(equip, one.Equip_Id);

            var page = service.GetLogBookBrowseDetails("{\"Project_No\":" + project + ",\"PageIndex\":1,\"PageSize\":1}");
            Assert.Equal(2, page.TotalRecordCount);
            Assert.Equal(other, Assert.Single(page.Result).Equip_Id);
            Assert.Equal(id, Assert.Single(service.GetLogBookBrowseDetails("{\"Project_No\":" + project + ",\"Equip_Id\":" + equip + "}").Result).LogBook_Id);
            Assert.Single(service.GetLogBookBrowseDetails("{\"Project_No\":" + project + ",\"From_Date\":\"2026-12-02\"}").Result);
            Assert.Equal(2, service.GetLogBookExportData("{\"Project_No\":" + project + ",\"PageIndex\":1,\"PageSize\":1}").Result.Count);

            Assert.True(service.DeleteLogbook("{\"LogBook_Id\":" + id + "}").IsSuccess);
            Assert.Empty(service.GetLogBookDetails("{\"LogBook_Id\":" + id + "}").Result);
        }

        [Fact]
        public void RefusedSavesAnswerTheirReason()
        {
            var logBook = service.InsertUpdateLogbook("{\"LogBook_Id\":-1,\"Equip_Id\":1}");
            Assert.False(logBook.IsSuccess);
            Assert.Equal("Logbook entry does not exist", logBook.ClientMessage);
            Assert.False(service.InsertUpdateLogbookMeterReading("{\"LogBook_Id\":-1,\"lstMeterReading\":[]}").IsSuccess);
            Assert.Equal("Material issue does not exist", service.InsertUpdateIssueMaterial("{\"Issue_Id\":-1,\"Equip_Id\":1}").ClientMessage);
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
            string readings = "{\"LogBook_Id\":" + id + ",\"lstMeterReading\":[{\"Meter_Allocation_Id\":" + allocated + ",\"Opening_Reading\":10.5,\"Closing_Reading\":";
            service.InsertUpdateLogbookMeterReading(readings + "12}]}");
            var saved = service.InsertUpdateLogbookMeterReading(readings + "18.25}]}");
            Assert.Equal(id.ToString(), saved.Data);
            var reading = Assert.Single(service.GetLogbookEquipmentMeterDetails("{\"LogBook_Id\":" + id + "}").Result);
            Assert.Equal(18.25m, reading.Closing_Reading);
            Assert.Equal("Hour meter", reading.Meter_Name);
        }

        [Fact]
        public void TasksAreListedAndTheirWorkDoneSavedAndReturned()
        {
            int equip = Equipment();
            int task = Id("INSERT INTO equipment_task (Equip_Id, Project_No, Task_Name) VALUES (@E, @P, 'Dig trench') RETURNING Task_Id", new { E = equip, P = project });
            Id("INSERT INTO equipment_task (Equip_Id, Project_No, Task_Name, Task_Status) VALUES (@E, @P, 'Level site', 2) RETURNING Task_Id", new { E = equip, P = project });
            Assert.Equal(2, service.GetLogBookTaskList(project, equip, 1, 0, null, 1, 10).Result.Count);
            Assert.Equal(task, Assert.Single(service.GetLogBookTaskList(project, equip, 1, 1, "trench", 1, 10).Result).Task_Id);
            Assert.Equal("Dig trench", Assert.Single(service.GetTaskDetails(equip, task).Result).Task_Name);

            int id = LogBook(equip, "2026-12-01");
            var saved = service.InsertUpdateLogbookWorkDone("{\"LogBook_Id\":" + id + ",\"lstWorkDone\":[{\"Task_Id\":" + task + ",\"Work_Hours\":6.5,\"Remarks\":\"40 m\"}]}");
            Assert.True(saved.IsSuccess);
            var done = Assert.Single(service.GetLogbookEquipmentTaskDetails("{\"LogBook_Id\":" + id + "}").Result);
            Assert.Equal("Dig trench", done.Task_Name);
            Assert.Equal(6.5m, done.Work_Hours);
        }
    }
}
