/*
 * Covers the ServiceRequest service: lookup lists, saving, browsing, approving and deleting
 * service requests, work orders listed by contractor, and service request masters. Each test
 * instance draws its own random equipment id, and every save and filter goes through that id.
 * SaveRequest turns the SR_No that a save returns into the SR_Id through a direct SQL query. Later
 * approve and delete calls are keyed by that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessLogicLayer;
using HighriseEntityFramework.ServiceRequest;
using Xunit;

namespace PlantAndMachineryServices.Tests
{
    public class ServiceRequestTests
    {
        // Each test uses an equipment id of its own, so that its rows are the only ones it sees.
        private readonly ServiceRequest Svc = new ServiceRequest();
        /// <summary>
        /// Also used as the Contractor_Id in WOListListsAContractorsWorkOrdersByApproval, which
        /// keeps that test's work orders separate too.
        /// </summary>
        private readonly int Equip = new Random().Next(100000, 900000);

        private string SaveRequest(int project)
        {
            // Every request is dated 2026-12-01 and saved with two detail lines, which the count
            // query in SavedRequestsAreBrowsedFilteredAndPaged checks.
            var saved = Svc.SaveServiceRequest("{\"Equip_Id\":" + Equip + ",\"Project_No\":" + project
                + ",\"SR_Date\":\"2026-12-01\",\"lstDetails\":[{\"Description\":\"Oil\"},{\"Description\":\"Filter\"}]}");
            Assert.True(saved.IsSuccess);
            // The save result itself is the parameter object, so @Data binds to its Data property,
            // which holds the new SR_No.
            return DBConnectionBL.ExecuteScalar("SELECT SR_Id FROM service_request WHERE SR_No = @Data", saved).ToString();
        }

        private List<ServiceRequestBrowseData> Browse(string more = "")
        {
            return Svc.GetServiceRequestBrowseData("{\"Equip_Id\":" + Equip + more + "}").lstServiceRequestBrowse;
        }

        [Fact]
        public void LookupsListTheirTables()
        {
            // A fresh Guid makes the name unique, so Contains can only match the rows inserted
            // here. One anonymous object feeds @name to all three INSERTs.
            var name = new { name = "Lookup " + Guid.NewGuid() };
            DBConnectionBL.ExecuteNonQuery("INSERT INTO maintenance_type (Maintenance_Type_Name) VALUES (@name); INSERT INTO frequency (Frequency_Name) VALUES (@name);"
                + "INSERT INTO users (User_Name) VALUES (@name)", name);
            Assert.Contains(Svc.GetMaintananceTypeList().Result, t => t.Maintenance_Type_Name == name.name);
            Assert.Contains(Svc.GetFrequencyList().Result, f => f.Frequency_Name == name.name);
            Assert.Contains(Svc.ServiceRequestUsersList().Result, u => u.User_Name == name.name);
        }

        [Fact]
        public void SavedRequestsAreBrowsedFilteredAndPaged()
        {
            string id = SaveRequest(1);
            SaveRequest(2);
            // COUNT(*) comes back as a long, so the expected value must be 2L for the boxed values
            // to be equal.
            Assert.Equal(2L, DBConnectionBL.ExecuteScalar("SELECT COUNT(*) FROM service_request_detail WHERE SR_Id = @SR_Id", new { SR_Id = int.Parse(id) }));

            // Two requests for this equipment give a total of 2, and page 2 of size 1 holds
            // exactly one of them.
            var all = Svc.GetServiceRequestBrowseData("{\"Equip_Id\":" + Equip + ",\"PageIndex\":2,\"PageSize\":1}");
            Assert.Equal(2, all.TotalRecordCount);
            Assert.Equal("2026-12-01", Assert.Single(all.lstServiceRequestBrowse).SR_Date);
            // The SR_No is "SR-" followed by the SR_Id, and the Project_No filter keeps only the
            // request saved for project 1.
            Assert.Equal("SR-" + id, Assert.Single(Browse(",\"Project_No\":1")).SR_No);
        }

        [Fact]
        public void ApproveApprovesOrRejectsAPendingRequestOnce()
        {
            string approved = SaveRequest(1), rejected = SaveRequest(1);
            var approve = Svc.ApproveServiceRequest("{\"SR_Id\":" + approved + ",\"Status\":1}");
            // On approval, Data carries the SR number followed by "#" and the Status, here
            // "SR-<id>#1".
            Assert.Equal("SR-" + approved + "#1", approve.Data);
            Assert.True(approve.IsSuccess && Svc.ApproveServiceRequest("{\"SR_Id\":" + rejected + ",\"Status\":2}").IsSuccess);
            // A request already rejected with Status 2 is no longer pending, so approving it
            // fails.
            Assert.False(Svc.ApproveServiceRequest("{\"SR_Id\":" + rejected + ",\"Status\":1}").IsSuccess);
            // The browse lists the later-saved request first: rejected (2) before approved (1).
            Assert.Equal(new[] { 2, 1 }, Browse().Select(r => r.Status));
        }

        [Fact]
        public void DeleteRemovesAPendingRequestAndRefusesAnApprovedOne()
        {
            string pending = SaveRequest(1), approved = SaveRequest(1);
            Svc.ApproveServiceRequest("{\"SR_Id\":" + approved + ",\"Status\":1}");
            Assert.True(Svc.DeleteServiceRequest("{\"SR_Id\":" + pending + "}").IsSuccess);
            Assert.False(Svc.DeleteServiceRequest("{\"SR_Id\":" + approved + "}").IsSuccess);
            Assert.Equal(approved, Assert.Single(Browse()).SR_Id.ToString());
        }

        [Fact]
        public void WOListListsAContractorsWorkOrdersByApproval()
        {
            // The two work orders differ only in Status, 0 and 1, and GetWOList's second argument
            // must pick exactly one of them.
            DBConnectionBL.ExecuteNonQuery("INSERT INTO work_order (WO_No, Contractor_Id, Status) VALUES ('WO-P', @Equip, 0), ('WO-A', @Equip, 1)", new { Equip });
            Assert.Equal("WO-P", Assert.Single(Svc.GetWOList(Equip, 0).Result).WO_No);
            Assert.Equal("WO-A", Assert.Single(Svc.GetWOList(Equip, 1).Result).WO_No);
        }

        [Fact]
        public void SavedMasterIsBrowsedListedAndDetailed()
        {
            object frequency = DBConnectionBL.ExecuteScalar("INSERT INTO frequency (Frequency_Name) VALUES ('Monthly') RETURNING Frequency_Id");
            string body = "{\"Equip_Id\":" + Equip + ",\"Frequency_Id\":" + frequency + ",\"Remarks\":\"Plan\",\"lstDetails\":[{\"Description\":\"Grease\"}]}";
            Assert.True(Svc.SaveServiceRequestMaster(body).IsSuccess);
            // A master with nothing but Equip_Id must also save, with no frequency and no detail
            // lines.
            Assert.True(Svc.SaveServiceRequestMaster("{\"Equip_Id\":" + Equip + "}").IsSuccess);

            var browse = Svc.GetServiceRequestMasterBrowseData("{\"Equip_Id\":" + Equip + ",\"Frequency_Id\":" + frequency + ",\"PageIndex\":1,\"PageSize\":10}");
            // The Frequency_Id filter keeps only the first master, while
            // GetServiceRequestMasterList below returns both.
            Assert.Equal(1, browse.TotalRecordCount);
            Assert.Equal("Monthly", browse.lstServiceRequestBrowse[0].Frequency_Name);
            Assert.Equal(2, Svc.GetServiceRequestMasterList(0, Equip).Result.Count);

            // The SRM_Id read from the browse row is the key for the master's remarks and detail
            // lines.
            var details = Svc.GetSRMDetails(browse.lstServiceRequestBrowse[0].SRM_Id, 0).Result;
            Assert.Equal("Plan", details.Remarks);
            Assert.Equal("Grease", Assert.Single(details.lstDetails).Description);
        }

        [Fact]
        public void DeletedMasterIsGone()
        {
            Svc.SaveServiceRequestMaster("{\"Equip_Id\":" + Equip + ",\"Frequency_Id\":1}");
            // Single() throws unless exactly one master exists for this equipment before the
            // delete.
            int id = Svc.GetServiceRequestMasterList(0, Equip).Result.Single().SRM_Id;
            Assert.True(Svc.DeleteServiceRequestMaster("{\"SRM_Id\":" + id + "}").IsSuccess);
            Assert.Empty(Svc.GetServiceRequestMasterList(0, Equip).Result);
        }
    }
}
