/*
 * Runs EquipmentServices against the database for equipment groups, equipment and its masters, GRN
 * and return-note allocation, policies, meters and tracking. Names and equipment codes carry a
 * random Tag, so each run makes new rows and a repeated code is not refused by mistake. Rows that
 * these services do not create (companies, assets, GRN lines, policy types, meters) are inserted
 * with SQL through Sql, whose RETURNING clause gives the new id. Some tests also call
 * AllocationService and MasterLibraryServices, either to allocate equipment or to check a list.
 */
using System;
using BusinessLogicLayer;
using Xunit;

namespace PlantAndMachineryServices.Tests
{
    public class EquipmentServicesTests
    {
        /// <summary>
        /// Every equipment code is built from this tag plus a suffix, such as Tag + "G1". A code
        /// that already exists is refused, so suffixes must differ between tests.
        /// </summary>
        private static readonly string Tag = "T" + new Random().Next(100000, 900000);
        /// <summary>
        /// One service instance is shared by every test in the class.
        /// </summary>
        private static readonly EquipmentServices Service = new EquipmentServices();

        /// <summary>
        /// Binds each @ name in the SQL to the property of that name on values and returns the
        /// single result as an int. With RETURNING this is the new row's id. If the statement
        /// yields no value, ExecuteScalar returns null and Convert.ToInt32 turns it into 0.
        /// </summary>
        private static int Sql(string sql, object values)
        {
            return Convert.ToInt32(DBConnectionBL.ExecuteScalar(sql, values));
        }

        /// <summary>
        /// Fails the test unless the save succeeds, then parses the new Equip_Id from Data. The
        /// text in more is placed inside the JSON object, so it must begin with a comma.
        /// </summary>
        private static int SaveEquipment(string code, string more = "")
        {
            var saved = Service.SaveEquipment_Master("{\"Equip_Code\":\"" + code + "\",\"Equip_Name\":\"Crane " + code + "\"" + more + "}");
            Assert.True(saved.IsSuccess);
            return int.Parse(saved.Data);
        }

        [Fact]
        public void GroupsAreSavedListedWithTheirEquipmentPagedAndDeleted()
        {
            string name = "Group " + Tag;
            // Saving the same group name a second time is refused.
            Assert.True(Service.SaveEqiupmentGroup("{\"Group_Name\":\"" + name + "\"}").IsSuccess);
            Assert.False(Service.SaveEqiupmentGroup("{\"Group_Name\":\"" + name + "\"}").IsSuccess);

            // Searching by the group's unique name finds exactly this one group, which gives its
            // id for the equipment saved next.
            var group = Assert.Single(Service.GetAllEquipmentGroup("{\"SearchText\":\"" + name + "\",\"PageIndex\":1,\"PageSize\":10}").lstEquipment_Group);
            SaveEquipment(Tag + "G1", ",\"Group_Id\":" + group.Group_Id);
            int second = SaveEquipment(Tag + "G2", ",\"Group_Id\":" + group.Group_Id);

            // Page 2 with PageSize 1 holds the second equipment saved. TOTAL_ROWS on that row
            // still counts both equipment of the group.
            var page2 = Service.GetAllEquipmentDeails_Bygroup("{\"Group_Id\":" + group.Group_Id + ",\"PageIndex\":2,\"PageSize\":1}");
            Assert.Equal(second, Assert.Single(page2.lstEquipment_AssetDetils).Equip_Id);
            Assert.Equal(2, page2.lstEquipment_AssetDetils[0].TOTAL_ROWS);

            // Once the group is deleted, a lookup by its id lists nothing.
            Assert.True(Service.DeleteEquipmentGroup("{\"Group_Id\":" + group.Group_Id + "}").IsSuccess);
            Assert.Empty(Service.GetAllEquipmentGroup("{\"Group_Id\":" + group.Group_Id + "}").lstEquipment_Group);
        }

        [Fact]
        public void EquipmentIsSavedWithItsMastersSummarisedAndDeleted()
        {
            // The manufacturer is saved through the service, and its id is then read back by its
            // unique name.
            Assert.True(Service.SaveManufacturer("{\"Manufacturer_Name\":\"Maker " + Tag + "\"}").IsSuccess);
            int maker = Sql("SELECT Manufacturer_Id FROM manufacturer WHERE Manufacturer_Name = @Name", new { Name = "Maker " + Tag });
            // Company and asset rows are inserted directly, and their RETURNING clauses give the
            // new ids.
            int company = Sql("INSERT INTO company (Company_Name) VALUES (@Name) RETURNING Company_No", new { Name = "Company " + Tag });
            int asset = Sql("INSERT INTO asset (Asset_Name, Company_No) VALUES (@Name, @Company) RETURNING Asset_No", new { Name = "Asset " + Tag, Company = company });

            // GetComapnyList(1) must include the new company, and the asset list for that company
            // holds only the new asset.
            Assert.Contains(Service.GetComapnyList(1).lstComapnyList, c => c.Company_No == company);
            Assert.Equal(asset, Assert.Single(Service.GetAsset_List(company).lstAsset_List).Asset_No);

            // Lib_No is given the manufacturer's id as well, and GetEquipmentList(maker, 0, 0, 0)
            // must then return only this equipment.
            int id = SaveEquipment(Tag + "M", ",\"Manufacturer_Id\":" + maker + ",\"Company_No\":" + company + ",\"Asset_No\":" + asset + ",\"Lib_No\":" + maker);
            Assert.Equal(id, Assert.Single(new MasterLibraryServices().GetEquipmentList(maker, 0, 0, 0).Result).Equip_Id);
            // A second save with the same code but another name is refused, and its Data begins
            // with the reason.
            var refused = Service.SaveEquipment_Master("{\"Equip_Code\":\"" + Tag + "M\",\"Equip_Name\":\"Other\"}");
            Assert.False(refused.IsSuccess);
            Assert.StartsWith("Equipment code already exists", refused.Data);

            // The summary carries the names of the linked manufacturer and company, joined here
            // with '#' for one check.
            var summary = Assert.Single(Service.GetEquipmentDetails("{\"Equip_Id\":" + id + "}").lstEquipment_DetailsSummary);
            Assert.Equal("Maker " + Tag + "#Company " + Tag, summary.Manufacturer_Name + "#" + summary.Company_Name);

            // Once the equipment is deleted, its summary list is empty.
            Assert.True(Service.DeleteEquipmentMaster("{\"Equip_Id\":" + id + "}").IsSuccess);
            Assert.Empty(Service.GetEquipmentDetails("{\"Equip_Id\":" + id + "}").lstEquipment_DetailsSummary);
        }

        [Fact]
        public void GrnListsFreeEquipmentAndReturnNoteSavesRowsOfExistingEquipment()
        {
            // Both equipment are put on one GRN, but only the second is allocated (to project 7,
            // store 3). The GRN list must therefore show just the free one.
            int free = SaveEquipment(Tag + "R1"), allocated = SaveEquipment(Tag + "R2");
            foreach (int equip in new[] { free, allocated })
                Sql("INSERT INTO grn_line (GRN_No, Equip_Id) VALUES (@GRN, @Equip) RETURNING GRN_Line_Id", new { GRN = "GRN" + Tag, Equip = equip });
            new AllocationService().SaveEquipmentAllocation("{\"Equip_Id\":" + allocated + ",\"Project_No\":7,\"Store_No\":3}");

            Assert.Equal(free, Assert.Single(Service.GetGrnAllocationData("{\"GRN_No\":\"GRN" + Tag + "\"}").lstGrnAllocationData).Equip_Id);
            // Reading the allocated equipment by its id returns the project and store it was
            // allocated to.
            var scanned = Assert.Single(Service.Get_EquipmentDet_ForERN_FromQRCode(allocated).lstErnDataList);
            Assert.Equal("7#3", scanned.Project_No + "#" + scanned.Store_No);

            // The second line names Equip_Id -1, which no equipment has. The save still succeeds
            // and returns only the line of existing equipment, with its date as yyyy-MM-dd.
            var saved = Service.SaveErnAllocation("{\"lstErnData\":[{\"Equip_Id\":" + allocated + ",\"Project_No\":7,\"ERN_Date\":\"2026-12-02\"},{\"Equip_Id\":-1}]}");
            Assert.True(saved.IsSuccess);
            Assert.Equal("2026-12-02", Assert.Single(saved.lstErnData).ERN_Date);

            // When no line names existing equipment, the save fails and the message is Fail.
            var none = Service.SaveErnAllocation("{\"lstErnData\":[{\"Equip_Id\":-1}]}");
            Assert.False(none.IsSuccess);
            Assert.Equal("Fail", none.ClientMessage);
        }

        [Fact]
        public void PoliciesAreSavedListedPastTheFirstPageAndDeleted()
        {
            // The policy type is inserted directly, and GetPolicyMasterData(1) must list it.
            int type = Sql("INSERT INTO policy_type (Policy_Type_Name) VALUES (@Name) RETURNING Policy_Type_Id", new { Name = "Fire " + Tag });
            Assert.Contains(Service.GetPolicyMasterData(1).lstPolicymasterData, t => t.Policy_Type_Id == type);
            int equip = SaveEquipment(Tag + "P");
            // first.Data holds the new Policy_Id, which is used below to delete this policy.
            var first = Service.SavePolicyDetails("{\"Equip_Id\":" + equip + ",\"Policy_Type_Id\":" + type + ",\"Policy_No\":\"P1\",\"From_Date\":\"2026-01-01\"}");
            Assert.True(first.IsSuccess);
            Service.SavePolicyDetails("{\"Equip_Id\":" + equip + ",\"Policy_Type_Id\":" + type + ",\"Policy_No\":\"P2\",\"From_Date\":\"2027-01-01\"}");
            // A policy for Equip_Id -1, which no equipment has, is refused.
            Assert.False(Service.SavePolicyDetails("{\"Equip_Id\":-1,\"Policy_Type_Id\":" + type + "}").IsSuccess);

            // Page 2 with PageSize 1 returns P1, so the list puts P2 before P1. The row also
            // carries the policy type's name.
            var page2 = Service.GetEquipmentPolicyDetails(equip, 2, 1);
            Assert.Equal(2, page2.TotalRecordCount);
            var policy = Assert.Single(page2.lstPolicyDetailsData);
            Assert.Equal("P1 Fire " + Tag, policy.Policy_No + " " + policy.Policy_Type_Name);

            // After P1 is deleted by the id its save returned, only P2 remains.
            Assert.True(Service.DeletePolicyDetails("{\"Policy_Id\":" + first.Data + "}").IsSuccess);
            Assert.Equal("P2", Assert.Single(Service.GetEquipmentPolicyDetails(equip, 1, 10).lstPolicyDetailsData).Policy_No);
        }

        [Fact]
        public void MetersAreAllocatedOnceListedAndDeleted()
        {
            // The meter is inserted directly, and GetMeterMasterData(1) must list it.
            int meter = Sql("INSERT INTO meter (Meter_Name) VALUES (@Name) RETURNING Meter_Id", new { Name = "Hours " + Tag });
            Assert.Contains(Service.GetMeterMasterData(1).lsMeterMasterData, m => m.Meter_Id == meter);
            int equip = SaveEquipment(Tag + "K");
            string body = "{\"Equip_Id\":" + equip + ",\"Meter_Id\":" + meter + ",\"Initial_Reading\":10}";
            // The second save of the same equipment and meter pair is refused, so a meter is
            // allocated to an equipment once.
            Assert.True(Service.SaveMeterDetails(body).IsSuccess);
            Assert.False(Service.SaveMeterDetails(body).IsSuccess);

            // The listed allocation carries the meter's name and the Meter_Allocation_Id that the
            // delete needs.
            var row = Assert.Single(Service.GetEquipmentMeterDetails(equip, 1, 10).lstMeterAllocationData);
            Assert.Equal("Hours " + Tag, row.Meter_Name);

            // After the delete, the equipment has no meter rows left.
            Assert.True(Service.DeleteMeterDetails("{\"Meter_Allocation_Id\":" + row.Meter_Allocation_Id + "}").IsSuccess);
            Assert.Equal(0, Service.GetEquipmentMeterDetails(equip, 1, 10).TotalRecordCount);
        }

        [Fact]
        public void TrackingListsTheAllocationsOfAnEquipment()
        {
            int equip = SaveEquipment(Tag + "T");
            // Two allocations are saved: the first to project 1 with a return date, the second to
            // project 2 without one.
            new AllocationService().SaveEquipmentAllocation("{\"Equip_Id\":" + equip + ",\"Project_No\":1,\"Allocation_Date\":\"2026-01-01\",\"Return_Date\":\"2026-02-01\"}");
            new AllocationService().SaveEquipmentAllocation("{\"Equip_Id\":" + equip + ",\"Project_No\":2,\"Allocation_Date\":\"2026-03-01\"}");

            var tracking = Service.GetEquipTrackingData("{\"Equip_Id\":" + equip + ",\"PageIndex\":1,\"PageSize\":10}");
            Assert.Equal(2, tracking.TotalRecordCount);
            // Tracking lists project 2's allocation before project 1's.
            Assert.Equal(new[] { 2, 1 }, new[] { tracking.lstEquipmentTrackingData[0].Project_No, tracking.lstEquipmentTrackingData[1].Project_No });
        }
    }
}
