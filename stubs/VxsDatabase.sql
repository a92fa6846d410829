-- SQL Server stand-in: the VXS tables as the scheduling product's database holds them, in the
-- columns that the component's mappings name. A new SQLite file gets them before the component
-- migrates it; the sync table WPTWebAccessSyn comes from the migrations.
CREATE TABLE Q_Company (
    RecordID int NOT NULL,
    CompAddrID int NOT NULL,
    CompCompId int NOT NULL,
    CompDescription1 nvarchar(50) NULL,
    CompDescription2 nvarchar(50) NULL,
    CompDescription3 nvarchar(50) NULL,
    CompDescription4 nvarchar(50) NULL,
    AdreStrasse nvarchar(250) NULL,
    AdreLand nvarchar(5) NULL,
    AdrePlz nvarchar(10) NULL,
    AdreOrt nvarchar(50) NULL,
    AdrePfPlz nvarchar(10) NULL,
    AdrePostfach nvarchar(50) NULL,
    CompCurr1Symbol nvarchar(5) NULL,
    CompCurr2Symbol nvarchar(5) NULL,
    CompCurr1Decimals int NOT NULL,
    CompCurr2Decimals int NOT NULL,
    CompCurrFactor float NULL,
    CompEnableCurr2 bit NOT NULL,
    CompCurr1ID int NOT NULL,
    CompCurr2ID int NOT NULL,
    CompPostageAdress nvarchar(250) NULL,
    CompDefpaymentCond int NOT NULL,
    AnspDied bit NOT NULL,
    CompDbName nvarchar(50) NULL
);

CREATE TABLE WPTJobGroups (
    WJGrCompanyID int NOT NULL,
    WJGrGroupID int NOT NULL,
    WJGrDescription nvarchar(50) NULL,
    CreateBy nvarchar(50) NULL,
    ChangeBy nvarchar(50) NULL,
    CreateDate datetime NULL,
    ChangeDate datetime NULL,
    RecordID int NOT NULL,
    WJGrSplitIndividual bit NOT NULL,
    WJGrSplitActive bit NOT NULL,
    WJGrSplitMin int NOT NULL,
    WJGrSplitMax int NOT NULL,
    WJGrSplitGreaterThen int NOT NULL,
    WJGrIsProcessStep bit NOT NULL,
    WJGrPSShortDesc nvarchar(10) NULL,
    WJGrPSPriority int NOT NULL,
    WJGrPSStaffNr nvarchar(100) NULL,
    WJGrPSGroup nvarchar(100) NULL,
    WJGrPSFunction nvarchar(100) NULL,
    WJGrQualityQuery bit NOT NULL,
    WJGrType int NOT NULL,
    WJGrWebAccessActive bit NOT NULL,
    PRIMARY KEY (WJGrCompanyID, WJGrGroupID)
);

CREATE TABLE WPTJobGrpToRess (
    WJReCompanyID int NOT NULL,
    WJReJGrGroupID int NOT NULL,
    WJReRessourceID int NOT NULL,
    WJReOrder int NOT NULL,
    CreateBy nvarchar(50) NULL,
    ChangeBy nvarchar(50) NULL,
    CreateDate datetime NULL,
    ChangeDate datetime NULL,
    RecordID int NOT NULL,
    PRIMARY KEY (WJReCompanyID, WJReJGrGroupID, WJReRessourceID)
);

CREATE TABLE WPTJobToRessGrp (
    WJtRCompanyID int NOT NULL,
    WJtRRessGrpID int NOT NULL,
    WJtRJobGrpID int NOT NULL,
    WJtROrder int NOT NULL,
    CreateBy nvarchar(50) NULL,
    ChangeBy nvarchar(50) NULL,
    CreateDate datetime NULL,
    ChangeDate datetime NULL,
    RecordID int NOT NULL,
    WJtRType int NOT NULL,
    PRIMARY KEY (WJtRCompanyID, WJtRRessGrpID, WJtRJobGrpID)
);

CREATE TABLE WPTMissingTimes (
    WMiTCompanyID int NOT NULL,
    WMiTRessourceID int NOT NULL,
    WMiTType int NOT NULL,
    WMiTDescription nvarchar(50) NULL,
    WMiTDay datetime NULL,
    WMiTFrom datetime NULL,
    WMiTTo datetime NULL,
    WMiTWholeDay bit NOT NULL,
    WMiTReff int NOT NULL,
    CreateBy nvarchar(50) NULL,
    ChangeBy nvarchar(50) NULL,
    CreateDate datetime NULL,
    ChangeDate datetime NULL,
    RecordID int NOT NULL PRIMARY KEY,
    WMiTImportID int NOT NULL,
    WMiTStandIn int NOT NULL,
    WMiTStandInType int NOT NULL
);

CREATE TABLE WPTRessAndJobs (
    WRaJCompanyID int NOT NULL,
    WRaJRessourceID int NOT NULL,
    WRaJProjectID int NOT NULL,
    WRaJJobID int NOT NULL,
    WRaJStart datetime NULL,
    WRaJEnd datetime NULL,
    WRaJTime float NULL,
    WRaJDone bit NOT NULL,
    WRaJType int NOT NULL,
    CreateBy nvarchar(50) NULL,
    ChangeBy nvarchar(50) NULL,
    CreateDate datetime NULL,
    ChangeDate datetime NULL,
    RecordID int NOT NULL PRIMARY KEY,
    WRaJTime2 float NULL
);

CREATE TABLE WPTRessources (
    WResCompanyID int NOT NULL,
    WResRessourceID int NOT NULL,
    WResDisabled bit NOT NULL,
    WResWebAccessDisabled bit NOT NULL,
    WResAvailFrom datetime NULL,
    WResAvailTo datetime NULL,
    WResRessorceGroup int NOT NULL,
    WResWorkingTimeModell int NOT NULL,
    PRIMARY KEY (WResCompanyID, WResRessourceID)
);

CREATE TABLE WPTWorkingTimes (
    RecordID int NOT NULL PRIMARY KEY,
    WWoTiCompanyID int NOT NULL,
    WWoTiResID int NOT NULL,
    WWoTiDay datetime NULL,
    WWoTiStart int NOT NULL,
    WWoTiEnd int NOT NULL
);

CREATE TABLE WptWorkingTimeModel (
    RecordID int NOT NULL PRIMARY KEY,
    WomoAutosaveTime int NULL,
    WomoAutorefreshTime int NULL,
    WomoMaxDaysToDisplay int NULL,
    WomoFirstWorkDayOfWeek nvarchar(20) NULL,
    WomoDefaultTimeFrom datetime NULL,
    WomoDefaultTimeTo datetime NULL,
    WomoDefaultBreakTime nvarchar(5) NULL,
    WomoDefaultPaidBreak bit NULL,
    WomoNormalPaidBreak bit NULL,
    WomoDefaultTimeOff int NULL,
    WomoDefaultTimeOn int NULL,
    WomoRessDefaultID int NULL,
    WomoDefaultComp1 int NULL,
    WomoDefaultComp2 int NULL,
    WomoDefaultComp3 int NULL,
    WomoDefaultComp4 int NULL,
    WomoDefaultComp5 int NULL,
    WomoDefaultComp6 int NULL,
    WomoNrOfCompToSelect int NULL,
    WomoTimeNormSat float NULL,
    WomoTimeNormSun float NULL,
    WomoTimeNormMo float NULL,
    WomoTimeNormDi float NULL,
    WomoTimeNormMi float NULL,
    WomoTimeNormDo float NULL,
    WomoTimeNormFr float NULL,
    WomoNormFreizeit float NULL,
    WomoNormUlaub float NULL,
    WomoNormKrank float NULL,
    WomoNormWeiterbildung float NULL,
    WomoNormUberstunden float NULL,
    WomoNormUberstundenAbbau float NULL,
    WomoNoJobWorkingHour bit NULL,
    WomoJobGroupIndex int NULL,
    WomoAllowEntry bit NULL,
    WomoDbName nvarchar(50) NULL,
    WomoDbDate nvarchar(10) NULL
);

CREATE TABLE WPTWoTiMoWeek (
    WTmWCompanyID int NOT NULL,
    WTmWModellID int NOT NULL,
    WTmWWeek int NOT NULL,
    WTmWWorkingHours float NULL,
    WTmWMo nvarchar(50) NULL,
    WTmWMoHours float NULL,
    WTmWTu nvarchar(50) NULL,
    WTmWTuHours float NULL,
    WTmWWe nvarchar(50) NULL,
    WTmWWeHours float NULL,
    WTmWTh nvarchar(50) NULL,
    WTmWThHours float NULL,
    WTmWFr nvarchar(50) NULL,
    WTmWFrHours float NULL,
    WTmWSa nvarchar(50) NULL,
    WTmWSaHours float NULL,
    WTmWSu nvarchar(50) NULL,
    WTmWSuHours float NULL,
    CreateBy nvarchar(50) NULL,
    ChangeBy nvarchar(50) NULL,
    CreateDate datetime NULL,
    ChangeDate datetime NULL,
    RecordID int NOT NULL,
    PRIMARY KEY (WTmWCompanyID, WTmWModellID, WTmWWeek)
);
