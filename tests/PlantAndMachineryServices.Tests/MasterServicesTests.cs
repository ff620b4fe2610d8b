/*
 * Checks the save, list and delete methods of MasterServices for several master tables through one
 * shared routine. Row builds a row's JSON from a prefix, so the prefix Manufacturer gives
 * Manufacturer_Id and Manufacturer_Name. Each test passes the service's save and delete methods
 * and a lambda that turns its list response into the total plus an id-to-name dictionary. The last
 * test checks that a name differing only in case is refused and that a broken body fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PlantAndMachineryServicesResponse;
using Xunit;

namespace PlantAndMachineryServices.Tests
{
    public class MasterServicesTests
    {
        // Names carry a tag of their own, so that a search by it sees only this run's rows.
        private static readonly int N = new Random().Next(100000, 900000);
        private static readonly string Tag = "T" + N;

        /// <summary>
        /// Id 0 saves a new row and a nonzero id updates that row. The text in extra goes before
        /// the closing brace, so it must begin with a comma. For example, Row("Operator", 5, "X")
        /// gives {"Operator_Id":5,"Operator_Name":"X"}.
        /// </summary>
        private static string Row(string prefix, int id, string name, string extra = "")
        {
            return "{\"" + prefix + "_Id\":" + id + ",\"" + prefix + "_Name\":\"" + name + "\"" + extra + "}";
        }

        // Two saved rows are listed and paged, an update changes the listed row, a deleted row is gone and cannot be deleted again.
        private static void SaveListUpdateDelete(string prefix, Func<string, BaseResponse> save, Func<string, BaseResponse> delete,
            Func<string, (int Total, Dictionary<int, string> Rows)> list, string extra = "")
        {
            // The tag is, for example, T123456Manufacturer. Rows A and B both start with it, so
            // the search finds just those two.
            string tag = Tag + prefix;
            string filter = "{\"SearchText\":\"" + tag + "\",\"PageIndex\":1,\"PageSize\":10}";
            var saved = save(Row(prefix, 0, tag + " A", extra));
            Assert.True(saved.IsSuccess);
            Assert.Equal("Success", saved.ClientMessage);
            Assert.True(save(Row(prefix, 0, tag + " B", extra)).IsSuccess);

            var listed = list(filter);
            Assert.Equal(2, listed.Total);
            // Comparing Values with A then B relies on the dictionary keeping the list's order,
            // which means the list must return A first.
            Assert.Equal(new[] { tag + " A", tag + " B" }, listed.Rows.Values);
            var page2 = list("{\"SearchText\":\"" + tag + "\",\"PageIndex\":2,\"PageSize\":1}");
            // Page 2 with PageSize 1 is the B row, while the total still counts 2.
            Assert.Equal((2, tag + " B"), (page2.Total, page2.Rows.Values.Single()));

            // a is A's id and b is B's, taken in that same order.
            int a = listed.Rows.Keys.First(), b = listed.Rows.Keys.Last();
            // Saving with A's id renames that row to C and adds no row.
            Assert.True(save(Row(prefix, a, tag + " C", extra)).IsSuccess);
            Assert.Equal(tag + " C", list(filter).Rows[a]);

            // The delete is sent B's id with an empty name. Afterwards only A, now renamed C, is
            // listed.
            Assert.True(delete(Row(prefix, b, "")).IsSuccess);
            Assert.Equal(new[] { a }, list(filter).Rows.Keys);
            // A second delete of the same id fails with a message containing "does not exist".
            var again = delete(Row(prefix, b, ""));
            Assert.False(again.IsSuccess);
            Assert.Contains("does not exist", again.ClientMessage);
        }

        [Fact]
        public void ManufacturersAreSavedListedAndDeleted()
        {
            var s = new MasterServices();
            SaveListUpdateDelete("Manufacturer", s.InsertUpdateManufacture, s.DeleteManufacture,
                f => { var r = s.GetManufactureList(f); return (r.TotalRecordCount, r.Result.ToDictionary(x => x.Manufacturer_Id, x => x.Manufacturer_Name)); });
        }

        [Fact]
        public void EquipmentCategoriesAreSavedListedAndDeleted()
        {
            var s = new MasterServices();
            // Every saved row gets Cat_Type N, so GetEquipment_Category(0, N) afterwards lists
            // only the remaining row, renamed C.
            SaveListUpdateDelete("Equip_Category", s.InsertUpdateEquipmentCategory, s.DeleteEquipmentCategory,
                f => { var r = s.GetEquipmentCategoryList(f); return (r.TotalRecordCount, r.Result.ToDictionary(x => x.Equip_Category_Id, x => x.Equip_Category_Name)); }, ",\"Cat_Type\":" + N);
            Assert.Equal(Tag + "Equip_Category C", Assert.Single(new MasterLibraryServices().GetEquipment_Category(0, N).lstEquipment_Category).Equip_Category_Name);
        }

        [Fact]
        public void EquipmentStatutoryItemsAreSavedListedAndDeleted()
        {
            var s = new MasterServices();
            SaveListUpdateDelete("Statutory", s.InsertUpdateEquipmentStatutory, s.DeleteEquipmentStatutory,
                f => { var r = s.GetEquipmentStatutoryList(f); return (r.TotalRecordCount, r.Result.ToDictionary(x => x.Statutory_Id, x => x.Statutory_Name)); });
        }

        [Fact]
        public void StoreTypesAreSavedListedAndDeleted()
        {
            var s = new MasterServices();
            SaveListUpdateDelete("Store_Type", s.InsertUpdateStoreType, s.DeleteStoreType,
                f => { var r = s.GetStoreTypeList(f); return (r.TotalRecordCount, r.Result.ToDictionary(x => x.Store_Type_Id, x => x.Store_Type_Name)); });
        }

        [Fact]
        public void EquipmentStoresAreSavedListedWithTheirTypeAndDeleted()
        {
            var s = new MasterServices();
            // The stores need a store type and a state first. The type is saved through the
            // service, and the state is inserted directly.
            s.InsertUpdateStoreType(Row("Store_Type", 0, Tag + " Yard"));
            int state = Convert.ToInt32(BusinessLogicLayer.DBConnectionBL.ExecuteScalar("INSERT INTO states (State_Name) VALUES ('S') RETURNING State_Id"));
            // Finds the new store type's id by searching for its unique name.
            int type = s.GetStoreTypeList("{\"SearchText\":\"" + Tag + " Yard\"}").Result.Single().Store_Type_Id;
            SaveListUpdateDelete("Store", s.InsertUpdateEquipmentStore, s.DeleteEquipmentStore,
                f => { var r = s.GetEquipmentStoreList(f); return (r.TotalRecordCount, r.Result.ToDictionary(x => x.Store_Id, x => x.Store_Name)); },
                ",\"Store_Type_Id\":" + type + ",\"Project_No\":0,\"State_Id\":" + state);
            // After the routine, the only store still listed is the renamed one. It carries its
            // type's name.
            var store = s.GetEquipmentStoreList("{\"SearchText\":\"" + Tag + "Store\"}").Result.Single();
            Assert.Equal(Tag + " Yard", store.Store_Type_Name);
            // GetStateList given the store's id returns the state the store was saved with.
            Assert.Equal(state, Assert.Single(new MasterLibraryServices().GetStateList(store.Store_Id).Result).State_Id);
        }

        [Fact]
        public void OperatorsAreSavedListedAndDeleted()
        {
            var s = new MasterServices();
            SaveListUpdateDelete("Operator", s.InsertUpdateOperator, s.DeleteOperator,
                f => { var r = s.GetOperatorList(f); return (r.TotalRecordCount, r.Result.ToDictionary(x => x.Operator_Id, x => x.Operator_Name)); });
        }

        [Fact]
        public void SaveOfANameAnotherRowHasIsRefused()
        {
            var s = new MasterServices();
            Assert.True(s.InsertUpdateManufacture(Row("Manufacturer", 0, Tag + " Dup")).IsSuccess);
            // A name that differs only in letter case counts as the same, and the save is refused
            // with this message.
            var refused = s.InsertUpdateManufacture(Row("Manufacturer", 0, Tag.ToLower() + " DUP"));
            Assert.False(refused.IsSuccess);
            Assert.Equal("Manufacturer Name already exists", refused.ClientMessage);
            // A body cut off in the middle of its JSON gives a failed response instead of an
            // exception.
            Assert.False(s.InsertUpdateManufacture("{\"Manufacturer_Id\":").IsSuccess);
        }
    }
}
