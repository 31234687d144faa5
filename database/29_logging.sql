-- Logging: employees traced in detail, and the log viewer over the NLog table that LogUtility's
-- database target fills, e.g. with
--   INSERT INTO NLog (LogDate, Technician, LogOrigin, LogType, TraceData, ExceptionMsg, ExceptionDetails, OtherInfo)
--   VALUES (@logDate, @userName, @callingMethod, @type, @message, @exceptionMsg, @exceptionDetails, @otherInfo)
DELIMITER //

CREATE PROCEDURE pribeVik_GET_EmployeeForTraceLog_v1()
BEGIN
  SELECT t.EmployeeNo, t.Company, t.TracingModule FROM TraceLogEmployee t ORDER BY t.EmployeeNo;
END //

-- One page of log entries. Technician comes quoted ('x') and TechLike as '%x%' (both empty
-- quotes for everybody); PageIndex is the page, from 1 (the viewer sends first row / page size
-- + 1); sortColumn 1..5 is the viewer's column (date, technician, origin, trace, exception); LogType 'exception' or 'trace'
-- narrows to entries with or without an exception; TranType narrows to the entry type
-- (begin, end, exception, other).
CREATE PROCEDURE pribeVik_ManageViewNLog(IN LogType VARCHAR(50), IN FromDate DATETIME, IN ToDate DATETIME, IN Technician VARCHAR(200),
  IN PageSize INT, IN PageIndex INT, IN TechLike VARCHAR(200), IN sortColumn VARCHAR(10), IN sortOrder VARCHAR(10),
  IN SearchText VARCHAR(400), IN ColFilterTrace VARCHAR(400), IN ColFilterException VARCHAR(400), IN TranType VARCHAR(50))
BEGIN
  DECLARE v_Tech VARCHAR(200) DEFAULT TRIM(BOTH '''' FROM IFNULL(Technician, ''));
  DECLARE v_Like VARCHAR(200) DEFAULT TRIM(BOTH '''' FROM IFNULL(TechLike, ''));
  DECLARE v_Desc TINYINT(1) DEFAULT LOWER(IFNULL(sortOrder, 'desc')) <> 'asc';
  DECLARE v_Col INT DEFAULT IF(IFNULL(sortColumn, '') REGEXP '^[0-9]+$', CAST(sortColumn AS SIGNED), 1);
  DECLARE v_Size INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 10);
  DECLARE v_Start INT DEFAULT (GREATEST(IFNULL(PageIndex, 1), 1) - 1) * IF(IFNULL(PageSize, 0) > 0, PageSize, 10);
  DECLARE v_Total BIGINT DEFAULT 0;
  DROP TEMPORARY TABLE IF EXISTS tmp_NLog;
  CREATE TEMPORARY TABLE tmp_NLog AS
  SELECT n.LogID, n.Technician, n.LogDate, n.LogOrigin, n.LogType, n.TraceData,
         CONCAT_WS(' ', NULLIF(n.ExceptionMsg, ''), NULLIF(n.ExceptionDetails, '')) AS ExceptionDetails
    FROM NLog n
   WHERE n.LogDate BETWEEN IFNULL(FromDate, '1900-01-01') AND IFNULL(ToDate, '9999-12-31')
     AND (v_Tech = '' OR n.Technician = v_Tech OR (v_Like NOT IN ('', '%%') AND n.Technician LIKE v_Like))
     AND (LOWER(IFNULL(LogType, '')) NOT IN ('exception', 'trace')
          OR (LOWER(LogType) = 'exception') = (IFNULL(n.ExceptionMsg, '') <> '' OR IFNULL(n.ExceptionDetails, '') <> ''))
     AND (LOWER(IFNULL(TranType, '')) IN ('', 'all') OR n.LogType = TranType)
     AND (IFNULL(SearchText, '') = '' OR n.LogOrigin LIKE CONCAT('%', SearchText, '%') OR n.TraceData LIKE CONCAT('%', SearchText, '%')
          OR n.Technician LIKE CONCAT('%', SearchText, '%') OR n.ExceptionMsg LIKE CONCAT('%', SearchText, '%'))
     AND (IFNULL(ColFilterTrace, '') = '' OR n.TraceData LIKE CONCAT('%', ColFilterTrace, '%'))
     AND (IFNULL(ColFilterException, '') = '' OR n.ExceptionMsg LIKE CONCAT('%', ColFilterException, '%')
          OR n.ExceptionDetails LIKE CONCAT('%', ColFilterException, '%'));
  SELECT COUNT(*) INTO v_Total FROM tmp_NLog;
  SELECT t.LogID, t.Technician, t.LogDate, t.LogOrigin, t.LogType, t.TraceData, t.ExceptionDetails, v_Total AS TotalCount
    FROM tmp_NLog t
   ORDER BY
     CASE WHEN v_Desc = 0 THEN CASE v_Col WHEN 2 THEN t.Technician WHEN 3 THEN t.LogOrigin WHEN 4 THEN LEFT(t.TraceData, 200)
                                          WHEN 5 THEN LEFT(t.ExceptionDetails, 200) END END ASC,
     CASE WHEN v_Desc = 1 THEN CASE v_Col WHEN 2 THEN t.Technician WHEN 3 THEN t.LogOrigin WHEN 4 THEN LEFT(t.TraceData, 200)
                                          WHEN 5 THEN LEFT(t.ExceptionDetails, 200) END END DESC,
     CASE WHEN v_Desc = 0 THEN t.LogDate END ASC,
     CASE WHEN v_Desc = 1 THEN t.LogDate END DESC,
     t.LogID DESC
   LIMIT v_Size OFFSET v_Start;
  DROP TEMPORARY TABLE tmp_NLog;
END //

CREATE PROCEDURE pribeVik_GetNlogByID(IN LogID VARCHAR(20))
BEGIN
  SELECT n.LogID, n.Technician, n.LogDate, n.LogOrigin, n.LogType, n.TraceData,
         CONCAT_WS(' ', NULLIF(n.ExceptionMsg, ''), NULLIF(n.ExceptionDetails, '')) AS ExceptionDetails
    FROM NLog n WHERE CAST(n.LogID AS CHAR) = LogID;
END //

DELIMITER ;
