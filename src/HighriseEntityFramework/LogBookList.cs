/*
 * Logbook data for an equipment: the entry itself, its meter readings and its work-done lines.
 * Each child set has its own wrapper class holding LogBook_Id, GUID and the list. Lookup rows give
 * an equipment's current project, its location with store, its allocated meters and its tasks.
 */
using System.Collections.Generic;

namespace HighriseEntityFramework
{
    /// <summary>A logbook entry of an equipment (save, delete and browse row).</summary>
    public class LogBookList
    {
        public int LogBook_Id { get; set; }
        public string LogBook_Date { get; set; }
        public int Equip_Id { get; set; }
        public string Equip_Code { get; set; }
        public string Equip_Name { get; set; }
        public int Project_No { get; set; }
        public string Project_Name { get; set; }
        public string Remarks { get; set; }
        public int GUID { get; set; }
        public int TOTAL_ROWS { get; set; }
    }

    public class LogBookMeterReading
    {
        /// <summary>
        /// LogBook_Id appears on each reading and again on the wrapper, and nothing here makes the
        /// two agree.
        /// </summary>
        public int LogBook_Id { get; set; }
        public int Meter_Allocation_Id { get; set; }
        public int Meter_Id { get; set; }
        public string Meter_Name { get; set; }
        /// <summary>
        /// Opening_Reading and Closing_Reading are independent decimals. Their difference (a
        /// closing of 1250.5 against an opening of 1200 gives 50.5) is not stored, and nothing
        /// checks that the closing reading is not below the opening one.
        /// </summary>
        public decimal Opening_Reading { get; set; }
        public decimal Closing_Reading { get; set; }
    }

    public class LogBookMeterReadingLst
    {
        public int LogBook_Id { get; set; }
        public int GUID { get; set; }
        /// <summary>
        /// lstMeterReading is null until assigned.
        /// </summary>
        public List<LogBookMeterReading> lstMeterReading { get; set; }
    }

    public class LogBookWorkDone
    {
        public int LogBook_Id { get; set; }
        public int Task_Id { get; set; }
        public string Task_Name { get; set; }
        /// <summary>
        /// Work_Hours is a decimal, so fractional hours such as 2.5 fit.
        /// </summary>
        public decimal Work_Hours { get; set; }
        public string Remarks { get; set; }
    }

    public class LogBookWorkDoneLst
    {
        public int LogBook_Id { get; set; }
        public int GUID { get; set; }
        /// <summary>
        /// lstWorkDone likewise starts null.
        /// </summary>
        public List<LogBookWorkDone> lstWorkDone { get; set; }
    }

    /// <summary>An equipment with the project it is allocated to now.</summary>
    public class LogbookEquipment
    {
        public int Equip_Id { get; set; }
        public string Equip_Code { get; set; }
        public string Equip_Name { get; set; }
        public string Equip_Category_Name { get; set; }
        public string Manufacturer_Name { get; set; }
        public int Project_No { get; set; }
        public string Project_Name { get; set; }
    }

    /// <summary>
    /// Equipment_Location adds Store_No to the project fields of LogbookEquipment but carries none
    /// of its equipment names.
    /// </summary>
    public class Equipment_Location
    {
        public int Equip_Id { get; set; }
        public int Project_No { get; set; }
        public string Project_Name { get; set; }
        public int Store_No { get; set; }
    }

    public class AllocatedMeterDetails
    {
        /// <summary>
        /// Meter_Allocation_Id matches the field of the same name on LogBookMeterReading and
        /// MeterAllocation.
        /// </summary>
        public int Meter_Allocation_Id { get; set; }
        public int Equip_Id { get; set; }
        public int Meter_Id { get; set; }
        public string Meter_Name { get; set; }
    }

    /// <summary>A task of an equipment; Task_Status 1 open, 2 done.</summary>
    public class TaskDetails
    {
        public int Task_Id { get; set; }
        public int Equip_Id { get; set; }
        public int Project_No { get; set; }
        public string Task_Name { get; set; }
        public int Task_Status { get; set; }
        public int TOTAL_ROWS { get; set; }
    }
}
