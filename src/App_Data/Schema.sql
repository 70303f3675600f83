-- Schema of the admission database (T-SQL), applied when the database is new.
CREATE TABLE tbl_ParentLogin (
    ID INT IDENTITY(1,1) PRIMARY KEY,
    EmailID NVARCHAR(100),
    MobileNo NVARCHAR(15) NOT NULL UNIQUE,
    Password NVARCHAR(20)
);

CREATE TABLE tbl_ApplicantDetail (
    ApplicantID INT IDENTITY(1,1) PRIMARY KEY,
    ParentFk INT,
    class NVARCHAR(20),
    ApplicantFirstName NVARCHAR(100),
    ApplicantMiddleName NVARCHAR(100),
    ApplicantLastName NVARCHAR(100),
    DOB DATETIME,
    Age NVARCHAR(50),
    Gender NVARCHAR(10),
    Category NVARCHAR(20),
    Aadhar NVARCHAR(20),
    MotherTounge NVARCHAR(50),
    FatherFirstName NVARCHAR(100),
    MotherFirstName NVARCHAR(100),
    Fatheroccupation NVARCHAR(100),
    Motheroccupation NVARCHAR(100),
    Fatofcaddress NVARCHAR(300),
    MotofcAddress NVARCHAR(300),
    FatherMobileNum NVARCHAR(15),
    MotherMobileNum NVARCHAR(15),
    FatherEmailID NVARCHAR(100),
    MotherEmailID NVARCHAR(100),
    CorrespondenceAddress NVARCHAR(300),
    CCity NVARCHAR(50),
    CState NVARCHAR(50),
    CPinCode NVARCHAR(10),
    PreviousSchool NVARCHAR(100),
    Medium NVARCHAR(50),
    Marks NVARCHAR(50),
    Sibling NVARCHAR(5),
    AdmissionNo NVARCHAR(20),
    SiblingName1 NVARCHAR(100),
    ClassSection1 NVARCHAR(20),
    PhotoName NVARCHAR(300),
    MotherPhotoName NVARCHAR(300),
    FatherPhotoName NVARCHAR(300),
    CreateDate DATETIME DEFAULT GETDATE(),
    IsSubmit BIT DEFAULT 0,
    TransactionID NVARCHAR(50)
);

CREATE TABLE MIRMUserSection (
    USERID NVARCHAR(50) PRIMARY KEY,
    PASSWORD NVARCHAR(50) NOT NULL,
    USERTYPE INT NOT NULL
);

CREATE TABLE XITbl (
    ApplicantID INT PRIMARY KEY,
    IsSubmit BIT DEFAULT 0,
    TransactionId NVARCHAR(50)
);
