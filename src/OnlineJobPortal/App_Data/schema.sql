-- Tables of the JobPortalEntities7 model (Models/JobPortal.ssdl), for SQLite.
CREATE TABLE "Academic" (
  "AcademicID" integer primary key autoincrement,
  "UserID" integer references "User",
  "Degree_Level" nvarchar,
  "Province" nvarchar,
  "Country" nvarchar,
  "City" nvarchar
);
CREATE TABLE "ApplyforJob" (
  "ApplyID" integer primary key autoincrement,
  "JobID" integer references "Job" on delete cascade,
  "UserID" integer references "User",
  "Status" nvarchar
);
CREATE TABLE "Category" (
  "CatID" integer primary key autoincrement,
  "CatName" nvarchar
);
CREATE TABLE "Experience" (
  "ExperienceID" integer primary key autoincrement,
  "UserID" integer references "User",
  "Province" nvarchar,
  "Country" nvarchar,
  "City" nvarchar
);
CREATE TABLE "Gallery" (
  "ImageID" integer primary key autoincrement,
  "ImagePath" nvarchar
);
CREATE TABLE "Honour" (
  "HonourID" integer primary key autoincrement,
  "UserID" integer references "User",
  "Type" nvarchar,
  "Award_Title" nvarchar,
  "Issuer" nvarchar,
  "City" nvarchar,
  "Province" nvarchar,
  "Country" nvarchar,
  "Date" nvarchar,
  "Awards_Details" nvarchar
);
CREATE TABLE "Job" (
  "JobID" integer primary key autoincrement,
  "CompanyID" integer references "User",
  "CompanyName" nvarchar,
  "JobName" nvarchar,
  "JobDescription" nvarchar,
  "JobCategory" nvarchar,
  "JobType" nvarchar,
  "Shift_Timings" nvarchar,
  "Req_Qualification" nvarchar,
  "Req_Experience" nvarchar,
  "No_of_Vacancies" integer,
  "Salary" real,
  "Req_Skills" nvarchar
);
CREATE TABLE "Language" (
  "LanguageID" integer primary key autoincrement,
  "UserID" integer references "User",
  "Language" nvarchar,
  "ProficiencyLevel" nvarchar
);
CREATE TABLE "PersonalInfo" (
  "InfoID" integer primary key autoincrement,
  "UserId" integer references "User",
  "Gender" nvarchar,
  "Martial_Status" nvarchar,
  "Country" nvarchar,
  "City" nvarchar,
  "Industry" nvarchar,
  "ExperienceLevel" nvarchar,
  "ProfilePicture" nvarchar
);
CREATE TABLE "Project" (
  "ProjectID" integer primary key autoincrement,
  "UserID" integer references "User",
  "ProjectType" nvarchar,
  "ProjectTitle" nvarchar,
  "Position" nvarchar,
  "Country" nvarchar,
  "City" nvarchar,
  "Province" nvarchar,
  "Start_Date" nvarchar,
  "End_Date" nvarchar,
  "Currently_working" nvarchar,
  "ProjectDetails" nvarchar
);
CREATE TABLE "Reference" (
  "ReferenceID" integer primary key autoincrement,
  "UserID" integer references "User",
  "Country" nvarchar,
  "City" nvarchar,
  "Province" nvarchar,
  "ReferenceType" nvarchar
);
CREATE TABLE "Skill" (
  "Skill_ID" integer primary key autoincrement,
  "UserID" integer references "User",
  "Skill" nvarchar,
  "LastUsed" nvarchar,
  "Level" nvarchar,
  "Experience" nvarchar
);
CREATE TABLE "Table" (
  "ImageID" integer primary key autoincrement,
  "ImagePath" nvarchar
);
CREATE TABLE "TargetJob" (
  "TargetJobID" integer primary key autoincrement,
  "UserID" integer references "User",
  "JobTitle" nvarchar
);
CREATE TABLE "User" (
  "UserId" integer primary key autoincrement,
  "Name" nvarchar,
  "Email" nvarchar,
  "Password" nvarchar,
  "Confirm_Password" nvarchar,
  "Address" nvarchar,
  "PhoneNo" nvarchar,
  "Country" nvarchar,
  "Type" nvarchar,
  "Images" nvarchar
);
