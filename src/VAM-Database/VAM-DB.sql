-- Schema of a facility database. The build runs this file into the empty template
-- VAM-Database/VAM-Empty-DB/VAM-DB.mdb beside the exe; Login copies the template for each facility.
-- Dates are stored as "yyyy-MM-dd HH:mm:ss" text, as the OLE DB stand-in writes them.
CREATE TABLE Company (
    CompanyId INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT,
    Starts TEXT,
    Ends TEXT,
    BackedUp DATETIME,
    ProgKey TEXT,
    BackUpPath TEXT,
    CustomerNumber INTEGER NOT NULL DEFAULT 0,
    Uploaded TEXT NOT NULL DEFAULT 'F',
    LldTime DATETIME,
    LldUploaded DATETIME,
    LldFile TEXT);

CREATE TABLE Doors (
    DoorNumber INTEGER PRIMARY KEY,
    DoorName TEXT,
    Uploaded TEXT NOT NULL DEFAULT 'N');

CREATE TABLE Employees (
    EmployeeId INTEGER PRIMARY KEY AUTOINCREMENT,
    FirstName TEXT,
    LastName TEXT,
    Status INTEGER,
    Username TEXT,
    PIN TEXT,
    Uploaded TEXT NOT NULL DEFAULT 'F');

CREATE TABLE Activities (
    ActivityId INTEGER PRIMARY KEY,
    Description TEXT,
    Uploaded TEXT NOT NULL DEFAULT 'F');

CREATE TABLE Transactions (
    TransactionId INTEGER PRIMARY KEY AUTOINCREMENT,
    Clock DATETIME NOT NULL,
    Employee INTEGER NOT NULL DEFAULT 0,
    IbuttonId TEXT,
    Unit TEXT,
    Activity INTEGER NOT NULL DEFAULT 0,
    Out BIT,
    Uploaded TEXT NOT NULL DEFAULT 'F',
    Battery INTEGER,
    AddedBy INTEGER NOT NULL DEFAULT 0,
    NewRead TEXT NOT NULL DEFAULT 'T');

CREATE TABLE IbuttonPrograms (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Employee INTEGER NOT NULL,
    Starts DATETIME NOT NULL,
    Ends DATETIME NOT NULL,
    Activity INTEGER NOT NULL,
    Location TEXT NOT NULL,
    Loaded BIT NOT NULL DEFAULT 0,
    Uploaded TEXT NOT NULL DEFAULT 'F',
    AddedBy INTEGER NOT NULL DEFAULT 0);

CREATE TABLE StoredIbuttons (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    IbuttonProgramId INTEGER,
    IbuttonId TEXT,
    Location TEXT,
    Employee INTEGER,
    AddedBy INTEGER,
    Activity INTEGER,
    Uploaded TEXT DEFAULT 'F',
    Starts DATETIME,
    Ends DATETIME);

INSERT INTO Company (Name, Starts, Ends, CustomerNumber, Uploaded) VALUES ('', '08:00', '17:00', 0, 'F');

INSERT INTO Activities (ActivityId, Description) VALUES (0, 'No work order');
INSERT INTO Activities (ActivityId, Description) VALUES (1, 'Inspection');
INSERT INTO Activities (ActivityId, Description) VALUES (2, 'Maintenance');
INSERT INTO Activities (ActivityId, Description) VALUES (3, 'Repair');
INSERT INTO Activities (ActivityId, Description) VALUES (4, 'Cleaning');
INSERT INTO Activities (ActivityId, Description) VALUES (5, 'Delivery');
INSERT INTO Activities (ActivityId, Description) VALUES (6, 'Lock change');
INSERT INTO Activities (ActivityId, Description) VALUES (7, 'Auction');
INSERT INTO Activities (ActivityId, Description) VALUES (8, 'Pest control');
INSERT INTO Activities (ActivityId, Description) VALUES (9, 'Other');

-- The first operator: name "admin", PIN "1234", stored encrypted with EncDec as Login looks them up.
INSERT INTO Employees (FirstName, LastName, Status, Username, PIN, Uploaded) VALUES ('System', 'Administrator', 40, 'uF/ukMXEvJeRe4Pr4SMlWg==', 'imPJMTemihyio9A3w8sR7A==', 'F');
