using System;
using BusinessLogicLayer;
using Xunit;

namespace PlantAndMachineryServices.Tests
{
    public class MasterLibraryServicesTests
    {
        // Rows get names and numbers of their own, so each test sees only what it inserted.
        private static readonly MasterLibraryServices Svc = new MasterLibraryServices();
        private static readonly int N = new Random().Next(100000, 900000);
        private static readonly string Tag = "ML" + N;

        private static int Id(string sql)
        {
            return Convert.ToInt32(DBConnectionBL.ExecuteScalar(sql, new { Tag, N }));
        }

        [Fact]
        public void LookupsListTheirRowsFilteredByTheirParameters()
        {
            int user = Id("INSERT INTO users (User_Name) VALUES (@Tag) RETURNING User_Id");
            int project = Id("INSERT INTO project (Project_Name) VALUES (@Tag) RETURNING Project_No");
            Id("INSERT INTO project (Project_Name) VALUES (@Tag || 'x') RETURNING Project_No");
            Id("INSERT INTO project_users VALUES (" + project + ", " + user + ") RETURNING User_Id");
            int cat = Id("INSERT INTO material_category (Material_Category_Name) VALUES (@Tag) RETURNING Material_Category_Id");
            Id("INSERT INTO material (Material_Name, Material_Category_Id, Lib_No) VALUES (@Tag, " + cat + ", 1), (@Tag || 'x', 0, 1) RETURNING 1");
            Id("INSERT INTO owners (Owner_Name, Status) VALUES (@Tag, 0), (@Tag || 'x', 1) RETURNING 1");
            Id("INSERT INTO equipment_category (Equip_Category_Name, Cat_Type) VALUES (@Tag, @N), (@Tag || 'x', 0) RETURNING 1");
            Id("INSERT INTO vehicles (Vehicle_No, Material_Category_Id) VALUES (@Tag, " + cat + ") RETURNING 1");
            Id("INSERT INTO ern_type (ERN_Type_Name, Mode_Type) VALUES (@Tag, @N) RETURNING 1");
            Id("INSERT INTO equipment_library (Equip_Lib_Name, Lib_No, Equip_Type) VALUES (@Tag, @N, 1) RETURNING 1");
            Id("INSERT INTO states (State_Name) VALUES (@Tag) RETURNING 1");
            Id("INSERT INTO tax_scheme (Tax_Scheme_Name) VALUES (@Tag) RETURNING 1");
            Id("INSERT INTO hsn_sac (HSN_SAC_Code) VALUES (@Tag) RETURNING 1");
            Id("INSERT INTO service_request_type (SR_Type_Name) VALUES (@Tag) RETURNING 1");
            Id("INSERT INTO manufacturer (Manufacturer_Name) VALUES (@Tag) RETURNING 1");
            Id("INSERT INTO maintenance_type (Maintenance_Type_Name) VALUES (@Tag) RETURNING 1");
            Id("INSERT INTO operator (Operator_Name) VALUES (@Tag) RETURNING 1");

            Assert.Equal(Tag, Assert.Single(Svc.GetProjectList(user.ToString(), 0).Result).Project_Name);
            Assert.Contains(Svc.GetAllProjectList("", 0).Result, p => p.Project_Name == Tag + "x");
            Assert.Contains(Svc.GetUserList().Result, u => u.User_Id == user);
            Assert.Equal(Tag, Assert.Single(Svc.GetMaterialList(1, cat).Result).Material_Name);
            Assert.Contains(Svc.GetMaterialCategoryList(0).Result, c => c.Material_Category_Name == Tag);
            Assert.Equal(Tag, Assert.Single(Svc.GetVehicleList(cat).Result).Vehicle_No);
            var owners = Svc.GetOwner_List(0, 1).lstOwner_List;
            Assert.Contains(owners, o => o.Owner_Name == Tag);
            Assert.DoesNotContain(owners, o => o.Owner_Name == Tag + "x");
            Assert.Equal(Tag, Assert.Single(Svc.GetEquipment_Category(0, N).lstEquipment_Category).Equip_Category_Name);
            Assert.Equal(Tag, Assert.Single(Svc.GetERNTypeList(N).Result).ERN_Type_Name);
            Assert.Equal(Tag, Assert.Single(Svc.GetEquipmentLibraryList(N, 1).Result).Equip_Lib_Name);
            Assert.Contains(Svc.GetStateList(0).Result, s => s.State_Name == Tag);
            Assert.Contains(Svc.GetTaxSchemeList(0).Result, s => s.Tax_Scheme_Name == Tag);
            Assert.Contains(Svc.GetHSNSACList().Result, h => h.HSN_SAC_Code == Tag);
            Assert.Contains(Svc.GetServiceRequestTypeList().Result, t => t.SR_Type_Name == Tag);
            Assert.Contains(Svc.GetManufacturer_List(0).lstManufacturer_List, m => m.Manufacturer_Name == Tag);
            Assert.Contains(Svc.GetMaintenanceTypeList().Result, m => m.Maintenance_Type_Name == Tag);
            Assert.Contains(Svc.GetOperatorList(0, 0).Result, o => o.Operator_Name == Tag);
        }

        [Fact]
        public void StoresEquipmentAndContractorsAreFilteredByProjectTypeAndAllocation()
        {
            int type = Id("INSERT INTO store_type (Store_Type_Name) VALUES (@Tag) RETURNING Store_Type_Id");
            int store = Id("INSERT INTO equipment_store (Store_Name, Store_Type_Id, Project_No) VALUES (@Tag, " + type + ", @N) RETURNING Store_Id");
            Id("INSERT INTO equipment_store (Store_Name, Store_Type_Id, Project_No) VALUES (@Tag || 'x', " + type + ", @N + 1) RETURNING Store_Id");
            int equip = Id("INSERT INTO equipment (Equip_Name) VALUES (@Tag) RETURNING Equip_Id");
            int contractor = Id("INSERT INTO contractor (Contractor_Name) VALUES (@Tag) RETURNING Contractor_Id");
            int wo = Id("INSERT INTO work_order (WO_No, Contractor_Id, Project_No) VALUES (@Tag, " + contractor + ", @N) RETURNING WO_Id");
            Id("INSERT INTO equipment_allocation (Equip_Id, Project_No, Store_No, WO_No) VALUES (" + equip + ", @N, " + store + ", " + wo + ") RETURNING 1");

            Assert.Equal(Tag, Assert.Single(Svc.GetStoreList(type, N).Result).Store_Name);
            Assert.Equal(2, Svc.GetEquipMentStoreList(type, 0, 0, equip).Result.Count);
            Assert.Equal(Tag + "x", Assert.Single(Svc.GetEquipMentStoreList(type, 0, 1, equip).Result).Store_Name);
            Assert.Equal(equip, Assert.Single(Svc.GetEquipmentList(0, N, 1, 0).Result).Equip_Id);
            Assert.Contains(Svc.GetContractorList(0, 1, 0, 0, 0).Result, c => c.Contractor_Id == contractor);
            Assert.DoesNotContain(Svc.GetContractorList(0, 0, 1, 0, 0).Result, c => c.Contractor_Id == contractor);
        }

        [Fact]
        public void SearchesFindNameOrCode()
        {
            Id("INSERT INTO contractor (Contractor_Name, Contractor_Code) VALUES ('C', @Tag || 'c'), ('C', @Tag || 'd') RETURNING 1");
            Id("INSERT INTO equipment (Equip_Name, Equip_Code) VALUES (@Tag || 'e', 'E') RETURNING 1");
            var contractors = Svc.GetContractorListSearch("{\"SearchText\":\"" + Tag + "\",\"PageIndex\":2,\"PageSize\":1}").Result;
            Assert.Equal(Tag + "d", Assert.Single(contractors).Contractor_Code);
            Assert.Equal(2, contractors[0].TOTAL_ROWS);
            Assert.Equal(Tag + "e", Assert.Single(Svc.GetEquipmentListSearch("{\"SearchText\":\"" + Tag + "e\"}").Result).Equip_Name);
        }

        [Fact]
        public void DocumentNumbersAreThoseOfTheGivenProjectsAndContractor()
        {
            Id("INSERT INTO work_order (WO_No, Contractor_Id, Project_No, Status) VALUES (@Tag, @N, @N, 1), (@Tag || 'p', @N, @N, 0), (@Tag || 'x', @N, 7, 1) RETURNING 1");
            Id("INSERT INTO maintenance_bill (MB_No, Contractor_Id, Project_No) VALUES (@Tag, @N, @N), (@Tag || 'x', @N, 7) RETURNING 1");
            Id("INSERT INTO challan (Challan_No, Contractor_Id, Project_No) VALUES (@Tag, @N, @N), (@Tag || 'x', @N, 7) RETURNING 1");
            Assert.Equal(2, Svc.GetWONoList(N + ",0", N, 0, 0, 0).Result.Count);
            Assert.Equal(Tag, Assert.Single(Svc.GetWONoList(N.ToString(), N, 1, 0, 0).Result).WO_No);
            Assert.Equal(Tag, Assert.Single(Svc.GetMBNoList(N.ToString(), N, 0).Result).MB_No);
            Assert.Equal(Tag, Assert.Single(Svc.GetChallanNoList(N, N, 0, 0, 0).Result).Challan_No);
        }

        [Fact]
        public void TaxIsComputedForEachLineOfTheScheme()
        {
            int scheme = Id("INSERT INTO tax_scheme (Tax_Scheme_Name) VALUES (@Tag) RETURNING Tax_Scheme_Id");
            Id("INSERT INTO tax_scheme_line (Tax_Scheme_Id, Tax_Name, Tax_Rate) VALUES (" + scheme + ", 'CGST', 9), (" + scheme + ", 'SGST', 9) RETURNING 1");
            var lines = Svc.GetTaxCalculationDetails(scheme, 1000.00m).Result;
            Assert.Equal(new[] { "CGST", "SGST" }, lines.ConvertAll(l => l.Tax_Name));
            Assert.All(lines, l => { Assert.Equal(9m, l.Tax_Rate); Assert.Equal(90.00m, l.Tax_Amount); });
        }
    }
}
