/*
 * Checks the lookup lists of MasterLibraryServices. Each test inserts its own rows with SQL
 * through Id, names them with Tag and numbers them with N or M. It then checks that the list
 * methods return those rows and leave out the decoy rows whose names end in 'x' or whose numbers
 * differ. Json serializes any response to text, so a tagged name can be found without knowing the
 * response's shape.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using BusinessLogicLayer;
using Xunit;

namespace PlantAndMachineryServices.Tests
{
    public class MasterLibraryServicesTests
    {
        // Rows get names and numbers of their own, so each test sees only what it inserted.
        private static readonly MasterLibraryServices Svc = new MasterLibraryServices();
        /// <summary>
        /// N and M serve as ids, category numbers and project numbers. M is N + 2, so the
        /// document-number rows keyed by M stay apart from rows keyed by N and from the second
        /// project, N + 1.
        /// </summary>
        private static readonly int N = new Random().Next(100000, 900000);
        private static readonly int M = N + 2;
        private static readonly string Tag = "ML" + N;

        private static int Id(string sql)
        {
            return Convert.ToInt32(DBConnectionBL.ExecuteScalar(sql + " RETURNING 1", new { Tag, N, M }));
        }

        /// <summary>
        /// Writes the response as JSON text. A string property holding Tag then appears in quotes,
        /// and that quoted form is what the check below looks for.
        /// </summary>
        private static string Json(object response)
        {
            var ms = new MemoryStream();
            new DataContractJsonSerializer(response.GetType()).WriteObject(ms, response);
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        [Fact]
        public void LookupsListTheirRowsFiltered()
        {
            // Each entry is a table and its name column with the parenthesis left open. The loop
            // closes it and inserts one row named Tag into each table.
            foreach (string t in new[] { "users (User_Name", "project (Project_Name", "states (State_Name", "tax_scheme (Tax_Scheme_Name", "hsn_sac (HSN_SAC_Code",
                "service_request_type (SR_Type_Name", "manufacturer (Manufacturer_Name", "maintenance_type (Maintenance_Type_Name", "operator (Operator_Name" })
                Id("INSERT INTO " + t + ") VALUES (@Tag)");
            // Links the tagged project to the tagged user, so GetProjectList for that user's id
            // lists only this project.
            Id("INSERT INTO project_users SELECT p.Project_No, u.User_Id FROM project p, users u WHERE p.Project_Name = @Tag AND u.User_Name = @Tag");
            // Two owners: one named Tag with Status 0 and one named Tag + 'x' with Status 1.
            // GetOwner_List(0, 1) must list the first but not the second.
            Id("INSERT INTO owners (Owner_Name, Status) VALUES (@Tag, 0), (@Tag || 'x', 1)");
            // Two materials in library 1: Tag in category N and Tag + 'x' in category 0, so a
            // filter on category N keeps only Tag.
            Id("INSERT INTO material (Material_Name, Material_Category_Id, Lib_No) VALUES (@Tag, @N, 1), (@Tag || 'x', 0, 1)");
            Id("INSERT INTO vehicles (Vehicle_No, Material_Category_Id) VALUES (@Tag, @N)");
            // Two equipment categories: Tag with Cat_Type N and Tag + 'x' with Cat_Type 0.
            Id("INSERT INTO equipment_category (Equip_Category_Name, Cat_Type) VALUES (@Tag, @N), (@Tag || 'x', 0)");
            Id("INSERT INTO ern_type (ERN_Type_Name, Mode_Type) VALUES (@Tag, @N)");
            Id("INSERT INTO equipment_library (Equip_Lib_Name, Lib_No, Equip_Type) VALUES (@Tag, @N, 1)");

            // Every list must contain its tagged row. Where a number is passed, it is the
            // category, type or library the tagged row was inserted with.
            foreach (object r in new object[] { Svc.GetUserList(), Svc.GetAllProjectList("", 0), Svc.GetStateList(0), Svc.GetTaxSchemeList(0), Svc.GetHSNSACList(),
                Svc.GetServiceRequestTypeList(), Svc.GetManufacturer_List(0), Svc.GetMaintenanceTypeList(), Svc.GetOperatorList(0, 0), Svc.GetOwner_List(0, 1),
                Svc.GetVehicleList(N), Svc.GetERNTypeList(N), Svc.GetEquipmentLibraryList(N, 1) })
                Assert.Contains("\"" + Tag + "\"", Json(r));
            // Finds the tagged user's id, which GetProjectList takes as text.
            int user = Svc.GetUserList().Result.Find(u => u.User_Name == Tag).User_Id;
            Assert.Equal(Tag, Assert.Single(Svc.GetProjectList(user.ToString(), 0).Result).Project_Name);
            Assert.DoesNotContain(Tag + "x", Json(Svc.GetOwner_List(0, 1)));
            Assert.Equal(Tag, Assert.Single(Svc.GetMaterialList(1, N).Result).Material_Name);
            Assert.Equal(Tag, Assert.Single(Svc.GetEquipment_Category(0, N).lstEquipment_Category).Equip_Category_Name);
        }

        [Fact]
        public void StoresEquipmentAndContractorsAreFiltered()
        {
            // Store type N has two stores: Tag in project N and Tag + 'x' in project N + 1.
            Id("INSERT INTO store_type (Store_Type_Id, Store_Type_Name) VALUES (@N, @Tag)");
            Id("INSERT INTO equipment_store (Store_Name, Store_Type_Id, Project_No) VALUES (@Tag, @N, @N), (@Tag || 'x', @N, @N + 1)");
            Id("INSERT INTO equipment (Equip_Id, Equip_Name) VALUES (@N, @Tag)");
            Id("INSERT INTO work_order (WO_Id, WO_No, Contractor_Id) VALUES (@N, @Tag, @N)");
            Id("INSERT INTO contractor (Contractor_Id, Contractor_Name) VALUES (@N, @Tag)");
            // Allocates equipment N to project N, in the store named Tag, under work order N.
            Id("INSERT INTO equipment_allocation (Equip_Id, Project_No, Store_No, WO_No) SELECT @N, @N, Store_Id, @N FROM equipment_store WHERE Store_Name = @Tag");

            Assert.Equal(Tag, Assert.Single(Svc.GetStoreList(N, N).Result).Store_Name);
            // GetEquipMentStoreList(N, 0, 1, N) returns only the store of the other project, Tag +
            // 'x'.
            Assert.Equal(Tag + "x", Assert.Single(Svc.GetEquipMentStoreList(N, 0, 1, N).Result).Store_Name);
            Assert.Equal(N, Assert.Single(Svc.GetEquipmentList(0, N, 1, 0).Result).Equip_Id);
            // Contractor N must appear when the second argument is 1, and must not appear when the
            // third argument is 1 instead.
            Assert.Contains(Svc.GetContractorList(0, 1, 0, 0, 0).Result, c => c.Contractor_Id == N);
            Assert.DoesNotContain(Svc.GetContractorList(0, 0, 1, 0, 0).Result, c => c.Contractor_Id == N);
        }

        [Fact]
        public void SearchesFindNameOrCode()
        {
            // Two contractors named 'C' with the codes Tag + 'c' and Tag + 'd', so the search
            // matches them by code.
            Id("INSERT INTO contractor (Contractor_Name, Contractor_Code) VALUES ('C', @Tag || 'c'), ('C', @Tag || 'd')");
            Id("INSERT INTO equipment (Equip_Name, Equip_Code) VALUES (@Tag || 'e', 'E')");
            var contractors = Svc.GetContractorListSearch("{\"SearchText\":\"" + Tag + "\",\"PageIndex\":2,\"PageSize\":1}").Result;
            // With PageSize 1, page 2 is the 'd' row, and its TOTAL_ROWS still counts both
            // matches.
            Assert.Equal(Tag + "d", Assert.Single(contractors).Contractor_Code);
            Assert.Equal(2, contractors[0].TOTAL_ROWS);
            // The equipment's code is 'E', so a search for Tag + 'e' can match it only by name.
            Assert.Equal(Tag + "e", Assert.Single(Svc.GetEquipmentListSearch("{\"SearchText\":\"" + Tag + "e\"}").Result).Equip_Name);
        }

        [Fact]
        public void DocumentNumbersOfTheGivenProjectsAndContractor()
        {
            // Contractor M has three work orders: Tag (project M, status 1), 'p' (project M,
            // status 0) and 'x' (project 7). Below, the bills and challans also have a row in
            // project M and another in project 7.
            Id("INSERT INTO work_order (WO_No, Contractor_Id, Project_No, Status) VALUES (@Tag, @M, @M, 1), ('p', @M, @M, 0), ('x', @M, 7, 1)");
            Id("INSERT INTO maintenance_bill (MB_No, Contractor_Id, Project_No) VALUES (@Tag, @M, @M), ('x', @M, 7)");
            Id("INSERT INTO challan (Challan_No, Contractor_Id, Project_No) VALUES (@Tag, @M, @M), ('x', @M, 7)");
            // The project list "M,0" finds both work orders of project M but not the one in
            // project 7. When the third argument is 1, only the approved Tag order is returned.
            Assert.Equal(2, Svc.GetWONoList(M + ",0", M, 0, 0, 0).Result.Count);
            Assert.Equal(Tag, Assert.Single(Svc.GetWONoList(M.ToString(), M, 1, 0, 0).Result).WO_No);
            Assert.Equal(Tag, Assert.Single(Svc.GetMBNoList(M.ToString(), M, 0).Result).MB_No);
            Assert.Equal(Tag, Assert.Single(Svc.GetChallanNoList(M, M, 0, 0, 0).Result).Challan_No);
        }

        [Fact]
        public void TaxIsComputedForEachLineOfTheScheme()
        {
            // Tax scheme N has two lines, CGST and SGST, each at 9%.
            Id("INSERT INTO tax_scheme_line (Tax_Scheme_Id, Tax_Name, Tax_Rate) VALUES (@N, 'CGST', 9), (@N, 'SGST', 9)");
            // Each line's amount is 9% of 1000.00, which is 90.00.
            var lines = Svc.GetTaxCalculationDetails(N, 1000.00m).Result;
            Assert.Equal(new[] { "CGST", "SGST" }, lines.ConvertAll(l => l.Tax_Name));
            Assert.All(lines, l => { Assert.Equal(9m, l.Tax_Rate); Assert.Equal(90.00m, l.Tax_Amount); });
        }
    }
}
