-- Tables of the Plant and Machinery services (PostgreSQL standing in for the ERP's SQL Server).
-- Safe to run twice: psql -f src/Database/schema.sql

-- Lookup tables that other ERP modules fill
CREATE TABLE IF NOT EXISTS project (
    Project_No serial PRIMARY KEY,
    Project_Name text NOT NULL
);

-- Equipment master (EquipmentServices)
CREATE TABLE IF NOT EXISTS equipment (
    Equip_Id serial PRIMARY KEY,
    Equip_Name text NOT NULL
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
