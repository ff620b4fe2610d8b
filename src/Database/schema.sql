-- Tables of the Plant and Machinery services (PostgreSQL standing in for the ERP's SQL Server).
-- Safe to run twice: psql -f src/Database/schema.sql

-- Lookup tables that other ERP modules fill
CREATE TABLE IF NOT EXISTS project (
    Project_No serial PRIMARY KEY,
    Project_Name text NOT NULL
);

CREATE TABLE IF NOT EXISTS users (
    User_Id serial PRIMARY KEY,
    User_Name text NOT NULL
);

CREATE TABLE IF NOT EXISTS material_category (
    Material_Category_Id serial PRIMARY KEY,
    Material_Category_Name text NOT NULL
);

CREATE TABLE IF NOT EXISTS material (
    Material_No serial PRIMARY KEY,
    Material_Name text NOT NULL,
    Material_Category_Id int,
    Lib_No int
);

CREATE TABLE IF NOT EXISTS contractor (
    Contractor_Id serial PRIMARY KEY,
    Contractor_Name text NOT NULL,
    Contractor_Code text,
    Is_Active int NOT NULL DEFAULT 1
);

-- The equipment masters (MasterServices; EquipmentServices.SaveManufacturer adds manufacturers;
-- MasterLibraryServices lists them)
CREATE TABLE IF NOT EXISTS manufacturer (
    Manufacturer_Id serial PRIMARY KEY,
    Manufacturer_Name text NOT NULL
);

CREATE TABLE IF NOT EXISTS equipment_category (
    Equip_Category_Id serial PRIMARY KEY,
    Equip_Category_Name text NOT NULL
);

CREATE TABLE IF NOT EXISTS equipment_statutory (
    Statutory_Id serial PRIMARY KEY,
    Statutory_Name text NOT NULL
);

CREATE TABLE IF NOT EXISTS store_type (
    Store_Type_Id serial PRIMARY KEY,
    Store_Type_Name text NOT NULL
);

CREATE TABLE IF NOT EXISTS equipment_store (
    Store_Id serial PRIMARY KEY,
    Store_Name text NOT NULL,
    Store_Type_Id int,
    Project_No int
);

CREATE TABLE IF NOT EXISTS operator (
    Operator_Id serial PRIMARY KEY,
    Operator_Name text NOT NULL
);

-- Equipment master (EquipmentServices)
CREATE TABLE IF NOT EXISTS equipment (
    Equip_Id serial PRIMARY KEY,
    Equip_Code text,
    Equip_Name text NOT NULL,
    Equip_Category_Id int,
    Manufacturer_Id int,
    Group_Id int,
    Company_No int,
    Asset_No int
);

-- Meter types and the meters allocated to an equipment (EquipmentServices; OperationServices reads them)
CREATE TABLE IF NOT EXISTS meter (
    Meter_Id serial PRIMARY KEY,
    Meter_Name text NOT NULL
);

CREATE TABLE IF NOT EXISTS meter_allocation (
    Meter_Allocation_Id serial PRIMARY KEY,
    Equip_Id int NOT NULL,
    Meter_Id int NOT NULL,
    Initial_Reading numeric(18,2) NOT NULL DEFAULT 0
);

-- Maintenance types, service requests and their lines (ServiceRequest; WorkOrderServices and MaintenanceBillServices read them)
-- Status: 0 pending, 1 approved, 2 rejected
CREATE TABLE IF NOT EXISTS maintenance_type (
    Maintenance_Type_Id serial PRIMARY KEY,
    Maintenance_Type_Name text NOT NULL
);

CREATE TABLE IF NOT EXISTS service_request (
    SR_Id serial PRIMARY KEY,
    SR_No text,
    Equip_Id int NOT NULL,
    Project_No int NOT NULL DEFAULT 0,
    Maintenance_Type_Id int,
    SR_Date date,
    Status int NOT NULL DEFAULT 0,
    Assigned_To int,
    Remarks text,
    Created_By int
);

CREATE TABLE IF NOT EXISTS service_request_detail (
    SR_Detail_Id serial PRIMARY KEY,
    SR_Id int NOT NULL,
    Description text
);

-- Work orders and their service request lines (WorkOrderServices; ServiceRequest.GetWOList and MaintenanceBillServices read them)
-- Status: 0 pending, 1 approved, 2 cancelled
CREATE TABLE IF NOT EXISTS work_order (
    WO_Id serial PRIMARY KEY,
    WO_No text,
    Contractor_Id int NOT NULL,
    Project_No int NOT NULL DEFAULT 0,
    WO_Date date,
    Status int NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS work_order_detail (
    WO_Detail_Id serial PRIMARY KEY,
    WO_Id int NOT NULL,
    SR_Id int NOT NULL,
    Equip_Id int NOT NULL,
    Amount numeric(18,2) NOT NULL DEFAULT 0
);

-- Equipment allocation (AllocationService)
CREATE TABLE IF NOT EXISTS equipment_allocation (
    Allocation_Id serial PRIMARY KEY,
    Equip_Id int NOT NULL,
    Project_No int NOT NULL,
    Store_No int NOT NULL DEFAULT 0,
    WO_No int NOT NULL DEFAULT 0,
    Allocation_Date date,
    Return_Date date,
    Remarks text,
    Created_By int
);

-- Maintenance bills of work orders (MaintenanceBillServices; MasterLibraryServices lists their numbers)
-- Status: 0 pending, 1 approved
CREATE TABLE IF NOT EXISTS maintenance_bill (
    MB_Id serial PRIMARY KEY,
    MB_No text,
    Contractor_Id int NOT NULL,
    Project_No int NOT NULL DEFAULT 0,
    MB_Date date,
    Status int NOT NULL DEFAULT 0,
    Gross_Amount numeric(18,2) NOT NULL DEFAULT 0,
    Tax_Percent numeric(9,2) NOT NULL DEFAULT 0,
    Tax_Amount numeric(18,2) NOT NULL DEFAULT 0,
    Net_Amount numeric(18,2) NOT NULL DEFAULT 0
);

-- MaintenanceBillServices: the work order lines and the item lines of a bill
CREATE TABLE IF NOT EXISTS maintenance_bill_detail (
    MB_Detail_Id serial PRIMARY KEY,
    MB_Id int NOT NULL,
    WO_Detail_Id int NOT NULL,
    Amount numeric(18,2) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS maintenance_bill_item (
    MB_Item_Id serial PRIMARY KEY,
    MB_Id int NOT NULL,
    Item_Name text NOT NULL,
    Qty numeric(18,3) NOT NULL DEFAULT 0,
    Rate numeric(18,2) NOT NULL DEFAULT 0,
    Amount numeric(18,2) NOT NULL DEFAULT 0
);

-- EquipmentServices: equipment groups, the companies and assets an equipment is registered under (ERP lookups),
-- the equipment received on goods receipt notes (ERP lookup), equipment return notes, policy types and policies
CREATE TABLE IF NOT EXISTS equipment_group (
    Group_Id serial PRIMARY KEY,
    Group_Name text NOT NULL,
    Created_By int
);

CREATE TABLE IF NOT EXISTS company (
    Company_No serial PRIMARY KEY,
    Company_Name text NOT NULL
);

CREATE TABLE IF NOT EXISTS asset (
    Asset_No serial PRIMARY KEY,
    Asset_Name text NOT NULL,
    Company_No int NOT NULL
);

CREATE TABLE IF NOT EXISTS grn_line (
    GRN_Line_Id serial PRIMARY KEY,
    GRN_No text NOT NULL,
    GRN_Date date,
    Project_No int NOT NULL DEFAULT 0,
    Equip_Id int NOT NULL
);

CREATE TABLE IF NOT EXISTS ern (
    ERN_Id serial PRIMARY KEY,
    ERN_No text,
    ERN_Date date,
    Equip_Id int NOT NULL,
    Project_No int NOT NULL DEFAULT 0,
    Store_No int NOT NULL DEFAULT 0,
    Remarks text,
    Created_By int
);

CREATE TABLE IF NOT EXISTS policy_type (
    Policy_Type_Id serial PRIMARY KEY,
    Policy_Type_Name text NOT NULL
);

CREATE TABLE IF NOT EXISTS equipment_policy (
    Policy_Id serial PRIMARY KEY,
    Equip_Id int NOT NULL,
    Policy_Type_Id int NOT NULL,
    Policy_No text,
    From_Date date,
    To_Date date,
    Premium_Amount numeric(18,2) NOT NULL DEFAULT 0,
    Created_By int
);

-- ServiceRequest: frequencies and the service request masters (planned maintenance of an equipment) with their lines
CREATE TABLE IF NOT EXISTS frequency (
    Frequency_Id serial PRIMARY KEY,
    Frequency_Name text NOT NULL
);

CREATE TABLE IF NOT EXISTS service_request_master (
    SRM_Id serial PRIMARY KEY,
    Equip_Id int NOT NULL,
    Frequency_Id int NOT NULL,
    Maintenance_Type_Id int,
    Remarks text,
    Created_By int
);

CREATE TABLE IF NOT EXISTS service_request_master_detail (
    SRM_Detail_Id serial PRIMARY KEY,
    SRM_Id int NOT NULL,
    Description text
);

-- OperationServices: material stock per store (filled by the ERP's stores module), material issues to equipment
-- and their lines, tasks of an equipment (Task_Status: 1 open, 2 done), logbook entries with their meter readings and work done
CREATE TABLE IF NOT EXISTS material_stock (
    Store_No int NOT NULL,
    Material_No int NOT NULL,
    Quantity numeric(18,3) NOT NULL DEFAULT 0,
    PRIMARY KEY (Store_No, Material_No)
);

CREATE TABLE IF NOT EXISTS material_issue (
    Issue_Id serial PRIMARY KEY,
    Issue_Date date,
    Equip_Id int NOT NULL,
    Project_No int NOT NULL DEFAULT 0,
    Store_No int NOT NULL DEFAULT 0,
    Created_By int
);

CREATE TABLE IF NOT EXISTS material_issue_detail (
    Issue_Detail_Id serial PRIMARY KEY,
    Issue_Id int NOT NULL,
    Material_No int NOT NULL,
    Quantity numeric(18,3) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS equipment_task (
    Task_Id serial PRIMARY KEY,
    Equip_Id int NOT NULL,
    Project_No int NOT NULL DEFAULT 0,
    Task_Name text NOT NULL,
    Task_Status int NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS logbook (
    LogBook_Id serial PRIMARY KEY,
    LogBook_Date date,
    Equip_Id int NOT NULL,
    Project_No int NOT NULL DEFAULT 0,
    Remarks text,
    Created_By int
);

CREATE TABLE IF NOT EXISTS logbook_meter_reading (
    Reading_Id serial PRIMARY KEY,
    LogBook_Id int NOT NULL,
    Meter_Allocation_Id int NOT NULL,
    Opening_Reading numeric(18,2) NOT NULL DEFAULT 0,
    Closing_Reading numeric(18,2) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS logbook_work_done (
    Work_Done_Id serial PRIMARY KEY,
    LogBook_Id int NOT NULL,
    Task_Id int NOT NULL,
    Work_Hours numeric(18,2) NOT NULL DEFAULT 0,
    Remarks text
);

-- MasterLibraryServices: ERP lookups that other modules fill, and the columns its list filters read
CREATE TABLE IF NOT EXISTS states (
    State_Id serial PRIMARY KEY,
    State_Name text NOT NULL,
    State_Code text
);

CREATE TABLE IF NOT EXISTS project_users (
    Project_No int NOT NULL,
    User_Id int NOT NULL,
    PRIMARY KEY (Project_No, User_Id)
);

-- Status: 0 active, 1 blacklisted, 2 suspended
CREATE TABLE IF NOT EXISTS owners (
    Owner_Id serial PRIMARY KEY,
    Owner_Name text NOT NULL,
    Status int NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS equipment_library (
    Equip_Lib_Id serial PRIMARY KEY,
    Equip_Lib_Name text NOT NULL,
    Lib_No int,
    Equip_Type int
);

CREATE TABLE IF NOT EXISTS vehicles (
    Vehicle_Id serial PRIMARY KEY,
    Vehicle_No text NOT NULL,
    Material_Category_Id int
);

CREATE TABLE IF NOT EXISTS ern_type (
    ERN_Type_Id serial PRIMARY KEY,
    ERN_Type_Name text NOT NULL,
    Mode_Type int
);

CREATE TABLE IF NOT EXISTS tax_scheme (
    Tax_Scheme_Id serial PRIMARY KEY,
    Tax_Scheme_Name text NOT NULL
);

CREATE TABLE IF NOT EXISTS tax_scheme_line (
    Tax_Line_Id serial PRIMARY KEY,
    Tax_Scheme_Id int NOT NULL,
    Tax_Name text NOT NULL,
    Tax_Rate numeric(9,4) NOT NULL
);

CREATE TABLE IF NOT EXISTS hsn_sac (
    HSN_SAC_Id serial PRIMARY KEY,
    HSN_SAC_Code text NOT NULL,
    Description text
);

CREATE TABLE IF NOT EXISTS service_request_type (
    SR_Type_Id serial PRIMARY KEY,
    SR_Type_Name text NOT NULL
);

-- Challans of equipment moved between a store (WH) and a project or contractor
CREATE TABLE IF NOT EXISTS challan (
    Challan_Id serial PRIMARY KEY,
    Challan_No text NOT NULL,
    Challan_Date date,
    Project_No int,
    Contractor_Id int,
    Equip_Id int,
    Store_Id int,
    Allocation_Type_Id int
);

ALTER TABLE equipment_category ADD COLUMN IF NOT EXISTS Cat_Type int;
ALTER TABLE equipment ADD COLUMN IF NOT EXISTS Lib_No int;
ALTER TABLE equipment_store ADD COLUMN IF NOT EXISTS State_Id int;
ALTER TABLE maintenance_bill ADD COLUMN IF NOT EXISTS Store_Id int;
