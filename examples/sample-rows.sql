-- A few rows to try the example on (dates in the text form the component writes them in).
INSERT INTO Q_Company (RecordID, CompAddrID, CompCompId, CompDescription1, CompCurr1Decimals, CompCurr2Decimals, CompEnableCurr2, CompCurr1ID, CompCurr2ID, CompDefpaymentCond, AnspDied)
VALUES (1, 1, 1, 'Musterbau GmbH', 2, 2, 0, 1, 2, 0, 0);
INSERT INTO WPTJobGroups (WJGrCompanyID, WJGrGroupID, WJGrDescription, RecordID, WJGrSplitIndividual, WJGrSplitActive, WJGrSplitMin, WJGrSplitMax, WJGrSplitGreaterThen, WJGrIsProcessStep, WJGrPSPriority, WJGrQualityQuery, WJGrType, WJGrWebAccessActive)
VALUES (1, 5, 'Montage', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1);
INSERT INTO WPTRessources (WResCompanyID, WResRessourceID, WResDisabled, WResWebAccessDisabled, WResAvailFrom, WResAvailTo, WResRessorceGroup, WResWorkingTimeModell)
VALUES (1, 7, 0, 0, '2024-01-01 00:00:00', NULL, 100, 3), (1, 8, 0, 0, '2024-01-01 00:00:00', NULL, 100, 0);
INSERT INTO WPTJobGrpToRess (WJReCompanyID, WJReJGrGroupID, WJReRessourceID, WJReOrder, RecordID) VALUES (1, 5, 7, 0, 1);
INSERT INTO WPTJobToRessGrp (WJtRCompanyID, WJtRRessGrpID, WJtRJobGrpID, WJtROrder, RecordID, WJtRType) VALUES (1, 100, 5, 0, 1, 0);
INSERT INTO WPTWoTiMoWeek (WTmWCompanyID, WTmWModellID, WTmWWeek, WTmWMo, WTmWTu, RecordID) VALUES (1, 3, 1, '480-720|780-1020|', '480-720|', 1);
INSERT INTO WPTMissingTimes (WMiTCompanyID, WMiTRessourceID, WMiTType, WMiTDay, WMiTFrom, WMiTTo, WMiTWholeDay, WMiTReff, RecordID, WMiTImportID, WMiTStandIn, WMiTStandInType)
VALUES (1, 7, -228, '2024-03-05 00:00:00', '1899-12-30 08:30:00', '1899-12-30 10:00:00', 0, 0, 1, 0, 0, 0);
INSERT INTO WPTWorkingTimes (RecordID, WWoTiCompanyID, WWoTiResID, WWoTiDay, WWoTiStart, WWoTiEnd) VALUES (1, 1, 7, '2024-03-06 00:00:00', 600, 900);
INSERT INTO WPTRessAndJobs (WRaJCompanyID, WRaJRessourceID, WRaJProjectID, WRaJJobID, WRaJStart, WRaJEnd, WRaJDone, WRaJType, RecordID)
VALUES (1, 7, 1, 1, '2024-03-04 08:00:00', '2024-03-04 12:00:00', 0, 0, 1);
