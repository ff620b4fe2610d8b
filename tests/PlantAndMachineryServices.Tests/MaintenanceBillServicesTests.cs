/*
 * Runs MaintenanceBillServices against the database. ApprovedWorkOrder creates, in one SQL
 * statement, a new contractor, an equipment, a service request, an approved work order (Status 1)
 * and two work-order lines of 100 and 50. Each test calls it, so its rows are keyed by a
 * contractor of their own. Save bills chosen lines with fixed totals and one item, and Browse
 * lists a contractor's bills. The tests cover lines still waiting to be billed, saving, browsing
 * with service requests and items, a single approval, and which bills may be deleted.
 */
using System;
using System.Data;
using BusinessLogicLayer;
using PlantAndMachineryServices;
using PlantAndMachineryServicesResponse;
using Xunit;

namespace PlantAndMachineryServices.Tests
{
    public class MaintenanceBillServicesTests
    {
        // A contractor of its own with one approved work order of two lines (100 and 50) on one equipment:
        // returns { Contractor_Id, Equip_Id, first WO_Detail_Id, second WO_Detail_Id }.
        private static int[] ApprovedWorkOrder()
        {
            // A service is created first because the services set DBConnectionBL's connection
            // string, which the direct SQL below needs.
            new MaintenanceBillServices();
            // The data-modifying CTEs run as one statement. Cross-joining w, s and the two VALUES
            // rows inserts two detail lines. Each RETURNING row holds the detail id, the
            // contractor id and the equipment id, in that column order.
            DataRowCollection r = DBConnectionBL.GetDataTable(@"WITH c AS (INSERT INTO contractor (Contractor_Name) VALUES ('MB test') RETURNING Contractor_Id),
                e AS (INSERT INTO equipment (Equip_Code, Equip_Name) VALUES ('MBT', 'MB test crane') RETURNING Equip_Id),
                s AS (INSERT INTO service_request (SR_No, Equip_Id) SELECT 'SR-MB', Equip_Id FROM e RETURNING SR_Id, Equip_Id),
                w AS (INSERT INTO work_order (WO_No, Contractor_Id, WO_Date, Status) SELECT 'WO-MB', Contractor_Id, '2026-12-01', 1 FROM c RETURNING WO_Id, Contractor_Id)
                INSERT INTO work_order_detail (WO_Id, SR_Id, Equip_Id, Amount) SELECT w.WO_Id, s.SR_Id, s.Equip_Id, v.a FROM w, s, (VALUES (100), (50)) v(a)
                RETURNING WO_Detail_Id, (SELECT Contractor_Id FROM w), Equip_Id").Rows;
            // Reads columns 1, 2 and 0 to match the order of the return array. Contractor and
            // equipment are the same on both lines, so they are read from the first row only.
            return new[] { Convert.ToInt32(r[0][1]), Convert.ToInt32(r[0][2]), Convert.ToInt32(r[0][0]), Convert.ToInt32(r[1][0]) };
        }

        private static BaseResponse Save(int contractor, params int[] lines)
        {
            // Every billed line is sent with Amount 100. With no lines given, lstDetails is an
            // empty array.
            string details = string.Join(",", Array.ConvertAll(lines, l => "{\"WO_Detail_Id\":" + l + ",\"Amount\":100}"));
            // The totals are sent as given and are not derived: 18% of a gross of 150 is 27,
            // giving a net of 177. Store_Id reuses the contractor's id.
            return new MaintenanceBillServices().SaveMaintenanceBill("{\"Contractor_Id\":" + contractor + ",\"Store_Id\":" + contractor + ",\"MB_Date\":\"2026-12-05\",\"Gross_Amount\":150,"
                + "\"Tax_Percent\":18,\"Tax_Amount\":27,\"Net_Amount\":177,\"lstDetails\":[" + details + "],"
                + "\"lstItems\":[{\"Item_Name\":\"Oil\",\"Qty\":2,\"Rate\":25,\"Amount\":50}]}");
        }

        private static MaintenanceBillBrowseResponse Browse(int contractor, string search = "")
        {
            // An empty SearchText is sent when no search is given.
            return new MaintenanceBillServices().GetMaintenanceBillDataForBrowse("{\"Contractor_Id\":" + contractor + ",\"SearchText\":\"" + search + "\",\"PageIndex\":1,\"PageSize\":10}");
        }

        [Fact]
        public void ApprovedWorkOrderLinesAreListedToBillUntilSaved()
        {
            int[] wo = ApprovedWorkOrder();
            // The contractor's one equipment is listed once, with both approved lines summed: 100
            // + 50 = 150.
            var equipment = new MaintenanceBillServices().GetMaintenanceBillData("{\"Contractor_Id\":" + wo[0] + ",\"PageIndex\":1,\"PageSize\":10}");
            Assert.Equal(1, equipment.TotalRecordCount);
            Assert.Equal(wo[1], equipment.Result[0].Equip_Id);
            Assert.Equal(150m, equipment.Result[0].Amount);

            var lines = new MaintenanceBillServices().GetMaintenanceBillDetailsData("{\"Contractor_Id\":" + wo[0] + ",\"Equip_Id\":" + wo[1] + "}");
            Assert.Equal(2, lines.Result.Count);

            // Bills only the first line. Data is the new bill number, which starts with MB-, and
            // the MasterLibraryServices bill-number list for this contractor holds just that
            // number.
            var saved = Save(wo[0], wo[2]);
            Assert.True(saved.IsSuccess);
            Assert.StartsWith("MB-", saved.Data);
            Assert.Equal(saved.Data, Assert.Single(new MasterLibraryServices().GetMBNoList("", 0, wo[0]).Result).MB_No);
            // Without the Equip_Id filter, only the unbilled second line is still listed.
            lines = new MaintenanceBillServices().GetMaintenanceBillDetailsData("{\"Contractor_Id\":" + wo[0] + "}");
            Assert.Equal(wo[3], Assert.Single(lines.Result).WO_Detail_Id);
        }

        [Fact]
        public void SavedBillIsBrowsedWithItsServiceRequestsAndItems()
        {
            int[] wo = ApprovedWorkOrder();
            // One bill covers both lines, so its details list two service requests.
            string number = Save(wo[0], wo[2], wo[3]).Data;
            var bills = Browse(wo[0]);
            Assert.Equal(1, bills.TotalRecordCount);
            Assert.Equal(number, bills.Result[0].MB_No);
            Assert.Equal(177m, bills.Result[0].Net_Amount);
            // Searching by the bill's own number finds that bill alone.
            Assert.Equal(1, Browse(wo[0], number).TotalRecordCount);

            // The JSON naming this bill's MB_Id is reused by the detail and item queries and by
            // the update below.
            string id = "{\"MB_Id\":" + bills.Result[0].MB_Id + "}";
            var requests = new MaintenanceBillServices().GetMaintenanceBillDetailsDataForBrowse(id);
            // Both billed lines come back, each carrying the work order's number.
            Assert.Equal(2, requests.Result.Count);
            Assert.Equal("WO-MB", requests.Result[0].WO_No);
            Assert.Equal("Oil", Assert.Single(new MaintenanceBillServices().GetMaintenanceBillItemData(id).Result).Item_Name);

            // An item without a name is refused and the bill keeps its old items.
            string nameless = id.TrimEnd('}') + ",\"Contractor_Id\":" + wo[0] + ",\"lstItems\":[{\"Item_Name\":\"Grease\"},{\"Qty\":1}]}";
            // The body is built by trimming the closing brace from the MB_Id object, so this save
            // is aimed at the bill that already exists.
            Assert.False(new MaintenanceBillServices().SaveMaintenanceBill(nameless).IsSuccess);
            Assert.Equal("Oil", Assert.Single(new MaintenanceBillServices().GetMaintenanceBillItemData(id).Result).Item_Name);
        }

        [Fact]
        public void BillIsApprovedOnceAndPendingBillIsDeleted()
        {
            int[] wo = ApprovedWorkOrder();
            // Two bills, one line each, so browsing the contractor returns exactly two.
            Save(wo[0], wo[2]);
            Save(wo[0], wo[3]);
            var bills = Browse(wo[0]).Result;
            // bills[1] is approved and bills[0] is deleted; the test does not depend on which of
            // them was saved first.
            string approve = "{\"MB_Id\":" + bills[1].MB_Id + "}";
            var approved = new MaintenanceBillServices().ApproveBill(approve);
            Assert.True(approved.IsSuccess);
            // Approval answers with the bill number and its net amount as 177.00, joined by '#'.
            Assert.Equal(bills[1].MB_No + "#177.00", approved.Data);
            // Approving the same bill a second time answers Fail.
            Assert.Equal("Fail", new MaintenanceBillServices().ApproveBill(approve).ClientMessage);

            var deleted = new MaintenanceBillServices().DeleteBill("{\"MB_Id\":" + bills[0].MB_Id + "}");
            Assert.True(deleted.IsSuccess);
            // Only the approved bill remains, and its Status is 1.
            Assert.Equal(1, Assert.Single(Browse(wo[0]).Result).Status);
        }

        [Fact]
        public void DeletingApprovedOrUnknownBillFails()
        {
            int[] wo = ApprovedWorkOrder();
            Save(wo[0], wo[2]);
            string id = "{\"MB_Id\":" + Browse(wo[0]).Result[0].MB_Id + "}";
            // After its only bill is approved, the delete must be refused.
            new MaintenanceBillServices().ApproveBill(id);
            var refused = new MaintenanceBillServices().DeleteBill(id);
            Assert.False(refused.IsSuccess);
            Assert.Equal("Fail", refused.ClientMessage);
            // A delete for MB_Id -1, which no bill has, also answers Fail.
            Assert.Equal("Fail", new MaintenanceBillServices().DeleteBill("{\"MB_Id\":-1}").ClientMessage);
        }
    }
}
