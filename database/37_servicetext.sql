-- Segment texts (complaint, cause, correction, coverage, general): the ERP's texts and the
-- texts kept locally until they reach the ERP.
DELIMITER //

-- Text settings of a user: the local ones (opwd, txtg) and the ERP's (t_opwd, t_txtg), one row.
CREATE PROCEDURE pribeVik_GetConfigForSegmentText_v1(IN `User` VARCHAR(50))
BEGIN
  SELECT IFNULL(l.opwd, '') AS opwd, IFNULL(l.txtg, '') AS txtg, IFNULL(e.t_opwd, IFNULL(l.opwd, '')) AS t_opwd,
         IFNULL(e.t_txtg, IFNULL(l.txtg, '')) AS t_txtg
    FROM (SELECT 1 AS x) d
    LEFT JOIN SegmentTextConfig l ON l.`User` = `User`
    LEFT JOIN erp_TextConfig e ON e.`User` = `User`
   WHERE l.`User` IS NOT NULL OR e.`User` IS NOT NULL;
END //

CREATE PROCEDURE pribeVik_SaveConfigForText_v1(IN `User` VARCHAR(50), IN opwd VARCHAR(100), IN txtg VARCHAR(100))
BEGIN
  INSERT INTO SegmentTextConfig (`User`, opwd, txtg) VALUES (`User`, IFNULL(opwd, ''), IFNULL(txtg, ''))
  ON DUPLICATE KEY UPDATE opwd = VALUES(opwd), txtg = VALUES(txtg);
END //

-- The ERP's text of one type of a segment (t_text, bytes): GET_SEGMENT_TEXTS_EXTEND.
CREATE PROCEDURE pribeVik_GetSegmentTextsExtend_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN SOSegment VARCHAR(10), IN txtType VARCHAR(20))
BEGIN
  SELECT t.t_text, t.TextType, t.ModifiedBy, t.ModifiedOn FROM erp_SegmentText t
   WHERE t.Company = CompanyName AND t.ServiceOrder = ServiceOrder AND CAST(t.Segment AS CHAR) = SOSegment AND t.TextType = LOWER(txtType);
END //

-- The application's unprocessed local texts of a segment: GET_SEGMENT_TEXTS.
CREATE PROCEDURE pribeVik_GetSegmentTexts_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN SOSegment VARCHAR(10))
BEGIN
  SELECT l.ComplaintText, l.CauseText, l.CorrectionText, l.CoverageText, l.Employee, l.SavedOn FROM SegmentTextLocal l
   WHERE l.CompanyName = CompanyName AND l.SONumber = ServiceOrder AND l.SOSegment = SOSegment AND l.Processed = 0
   ORDER BY l.ID DESC LIMIT 1;
END //

-- Texts saved locally, to be sent to the ERP later.
CREATE PROCEDURE pribeVik_SaveSegmentTexts_v1(IN CompanyName VARCHAR(20), IN SONumber VARCHAR(20), IN SOSegment VARCHAR(10), IN ComplaintText TEXT,
  IN CauseText TEXT, IN CorrectionText TEXT, IN CoverageText TEXT, IN Employee VARCHAR(50), IN LogOn VARCHAR(50), IN opwd VARCHAR(100),
  IN txtg VARCHAR(100))
BEGIN
  INSERT INTO SegmentTextLocal (CompanyName, SONumber, SOSegment, ComplaintText, CauseText, CorrectionText, CoverageText, Employee, LogOn,
                                opwd, txtg, SavedOn)
  VALUES (CompanyName, SONumber, SOSegment, ComplaintText, CauseText, CorrectionText, CoverageText, IFNULL(Employee, ''), IFNULL(LogOn, ''),
          IFNULL(opwd, ''), IFNULL(txtg, ''), UTC_TIMESTAMP());
END //

-- Writes a segment's texts to the ERP (a null text leaves that type as it is).
CREATE PROCEDURE pribeVik_SetSegmentTexts_v1(IN CompanyName VARCHAR(20), IN SONumber VARCHAR(20), IN SOSegment VARCHAR(10), IN ComplaintText TEXT,
  IN CauseText TEXT, IN CorrectionText TEXT, IN CoverageText TEXT, IN GeneralText TEXT, IN Employee VARCHAR(50), IN LogOn VARCHAR(50),
  IN opwd VARCHAR(100), IN txtg VARCHAR(100))
BEGIN
  UPDATE SegmentTextLocal l SET l.Processed = 1
   WHERE l.CompanyName = CompanyName AND l.SONumber = SONumber AND l.SOSegment = SOSegment AND l.Processed = 0;
  INSERT INTO erp_SegmentText (Company, ServiceOrder, Segment, TextType, t_text, ModifiedBy, ModifiedOn)
  SELECT CompanyName, SONumber, CAST(SOSegment AS SIGNED), x.TextType, x.Txt, IFNULL(Employee, ''), UTC_TIMESTAMP()
    FROM (SELECT 'complaint' AS TextType, ComplaintText AS Txt UNION ALL SELECT 'cause', CauseText UNION ALL
          SELECT 'correction', CorrectionText UNION ALL SELECT 'coverage', CoverageText UNION ALL SELECT 'generaltext', GeneralText) x
   WHERE x.Txt IS NOT NULL
  ON DUPLICATE KEY UPDATE t_text = VALUES(t_text), ModifiedBy = VALUES(ModifiedBy), ModifiedOn = VALUES(ModifiedOn);
END //

DELIMITER ;
