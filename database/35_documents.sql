-- Documents and files attached to segments, their annotations, IDM upload state, and the
-- document archive's counts (XI connection).
DELIMITER //

-- Saves a file's details (FileId 0 = new); the row gives the FileId.
CREATE PROCEDURE pribeVik_SaveFilesdetails_v1(IN Company VARCHAR(20), IN employeeid VARCHAR(50), IN FileId INT, IN employeename VARCHAR(200),
  IN ServiceOrder VARCHAR(20), IN sosnumber VARCHAR(10), IN FileName VARCHAR(400), IN AnnotationsFileData LONGBLOB, IN FileType VARCHAR(20),
  IN CreatedDate DATETIME, IN Title VARCHAR(400), IN IsFileUploadedToStaging TINYINT(1), IN IsIDMUpload TINYINT(1), IN StagingFileID VARCHAR(20))
BEGIN
  DECLARE v_Id INT DEFAULT IFNULL(FileId, 0);
  IF v_Id > 0 AND EXISTS (SELECT 1 FROM FileDetail f WHERE f.FileId = v_Id) THEN
    UPDATE FileDetail f SET f.FileName = IFNULL(FileName, f.FileName), f.AnnotationsFileData = IFNULL(AnnotationsFileData, f.AnnotationsFileData),
           f.Title = IFNULL(Title, f.Title), f.IsFileUploadedToStaging = IFNULL(IsFileUploadedToStaging, f.IsFileUploadedToStaging),
           f.IsIDMUpload = IFNULL(IsIDMUpload, f.IsIDMUpload), f.StagingFileID = IFNULL(CAST(NULLIF(StagingFileID, '') AS SIGNED), f.StagingFileID)
     WHERE f.FileId = v_Id;
  ELSE
    INSERT INTO FileDetail (Company, EmployeeNo, EmployeeName, ServiceOrder, SegmentNo, FileName, AnnotationsFileData, FileType, DateUploaded,
                            Title, IsFileUploadedToStaging, IsIDMUpload, StagingFileID)
    VALUES (Company, IFNULL(employeeid, ''), IFNULL(employeename, ''), IFNULL(ServiceOrder, ''), IFNULL(sosnumber, ''), FileName,
            AnnotationsFileData, IFNULL(FileType, ''), IFNULL(CreatedDate, UTC_TIMESTAMP()), IFNULL(Title, ''),
            IFNULL(IsFileUploadedToStaging, 0), IFNULL(IsIDMUpload, 0), CAST(NULLIF(StagingFileID, '') AS SIGNED));
    SET v_Id = LAST_INSERT_ID();
  END IF;
  SELECT v_Id AS FileId;
END //

-- The record of one file of a segment (by file name, or by IDM PID).
CREATE PROCEDURE pribeVik_GetFilesdetails_v1(IN Company VARCHAR(20), IN ServiceOrder VARCHAR(20), IN sosnumber VARCHAR(10), IN FileName VARCHAR(400),
  IN PID VARCHAR(200))
BEGIN
  SELECT f.FileId, f.IsIDMUpload, f.FileType, f.EmployeeNo, f.EmployeeName, f.DateUploaded, f.Title, f.FileName, f.IDM_PID, f.ServiceOrder,
         f.SegmentNo
    FROM FileDetail f
   WHERE f.Company = Company AND f.ServiceOrder = ServiceOrder AND f.SegmentNo = sosnumber
     AND ((IFNULL(PID, '') <> '' AND f.IDM_PID = PID) OR (IFNULL(PID, '') = '' AND f.FileName = FileName))
   ORDER BY f.FileId DESC;
END //

CREATE PROCEDURE pribeVik_GetFilesdetailsbyFileId_v1(IN FileId INT)
BEGIN
  SELECT f.FileId, f.FileName, f.FileType, f.Title, f.ServiceOrder, f.SegmentNo, f.EmployeeNo, f.EmployeeName, f.DateUploaded, f.AnnotationsFileData
    FROM FileDetail f WHERE f.FileId = FileId;
END //

-- Saves a file's annotation (AnnotationsDetailId '' or 0 = new).
CREATE PROCEDURE pribeVik_InsertAnnotationdetails_v1(IN FileId INT, IN Points LONGBLOB, IN Comments TEXT, IN AnnotationsDetailId VARCHAR(20))
BEGIN
  IF IFNULL(AnnotationsDetailId, '') NOT IN ('', '0') AND EXISTS (SELECT 1 FROM Annotation a WHERE CAST(a.AnnotationsDetailId AS CHAR) = AnnotationsDetailId) THEN
    UPDATE Annotation a SET a.Points = Points, a.Comments = Comments WHERE CAST(a.AnnotationsDetailId AS CHAR) = AnnotationsDetailId;
  ELSE
    INSERT INTO Annotation (FileId, Points, Comments) VALUES (FileId, Points, Comments);
  END IF;
END //

CREATE PROCEDURE pribeVik_GetAnnotationdetails_v1(IN FileId INT)
BEGIN
  SELECT a.AnnotationsDetailId, a.FileId, a.Points, a.Comments FROM Annotation a WHERE a.FileId = FileId ORDER BY a.AnnotationsDetailId;
END //

-- IDM: a file's upload state and PID, the files an employee pushed (one page, and RecordCount),
-- and the files of a segment still waiting for IDM.
CREATE PROCEDURE pribeVik_UpdateIDMUploadStatus_v1(IN FileId VARCHAR(20), IN serviceorder VARCHAR(20), IN segmentid VARCHAR(10), IN Status TINYINT(1),
  IN PID VARCHAR(200))
BEGIN
  UPDATE FileDetail f SET f.IDMUploaded = IFNULL(Status, 0), f.IsIDMUpload = 1, f.IDM_PID = IFNULL(PID, f.IDM_PID)
   WHERE CAST(f.FileId AS CHAR) = FileId;
END //

CREATE PROCEDURE pribeVik_UpdateIDMUploadedData_v1(IN Company VARCHAR(20), IN EmployeeID VARCHAR(50), IN FileID VARCHAR(20))
BEGIN
  INSERT IGNORE INTO IDMUploadCounter (Company, EmployeeID, FileID, UploadedOn)
  VALUES (Company, EmployeeID, CAST(FileID AS SIGNED), UTC_TIMESTAMP());
END //

CREATE PROCEDURE pribeVik_GetIDMUploadedCount_v1(IN Company VARCHAR(20), IN EmployeeID VARCHAR(50), IN PageIndex INT, IN PageSize INT)
BEGIN
  DECLARE v_Size INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 100000);
  DECLARE v_Start INT DEFAULT (GREATEST(IFNULL(PageIndex, 1), 1) - 1) * IF(IFNULL(PageSize, 0) > 0, PageSize, 100000);
  DECLARE v_Count INT DEFAULT 0;
  SELECT COUNT(*) INTO v_Count FROM IDMUploadCounter c WHERE c.Company = Company AND c.EmployeeID = EmployeeID;
  SELECT f.IDM_PID, f.ServiceOrder, f.SegmentNo, f.DateUploaded, f.FileType, f.FileId, f.FileName
    FROM IDMUploadCounter c JOIN FileDetail f ON f.FileId = c.FileID
   WHERE c.Company = Company AND c.EmployeeID = EmployeeID
   ORDER BY c.UploadedOn DESC
   LIMIT v_Size OFFSET v_Start;
  SELECT v_Count AS RecordCount;
END //

CREATE PROCEDURE pribeVik_GetIDMWIPDocCount_v1(IN Company VARCHAR(20), IN EmployeeNo VARCHAR(50), IN ServiceOrder VARCHAR(20), IN segmentID VARCHAR(10),
  IN FileType VARCHAR(20))
BEGIN
  SELECT COUNT(*) AS TotalCount FROM FileDetail f
   WHERE f.Company = Company AND f.ServiceOrder = ServiceOrder AND f.SegmentNo = segmentID AND f.IsIDMUpload = 1 AND f.IDMUploaded = 0
     AND (IFNULL(FileType, '') = '' OR f.FileType = FileType);
END //

-- Document archive (XI): documents of an order, segment (MDS_ID2) or unit (MDS_ID11) of a type
-- (MDS_ID17) whose file extension is in ImageExt (".jpg,.png").
CREATE PROCEDURE pribeVik_GetDocumentCount_v1(IN Company VARCHAR(20), IN EntityType VARCHAR(100), IN MDS_ID1 VARCHAR(50), IN MDS_ID2 VARCHAR(50),
  IN MDS_ID11 VARCHAR(50), IN MDS_ID17 VARCHAR(50), IN ImageExt VARCHAR(400))
BEGIN
  SELECT COUNT(*) AS DocumentCount FROM XIDocument d
   WHERE d.Company = Company AND d.EntityType = EntityType
     AND (IFNULL(MDS_ID1, '') = '' OR d.MDS_ID1 = MDS_ID1) AND (IFNULL(MDS_ID2, '') = '' OR d.MDS_ID2 = MDS_ID2)
     AND (IFNULL(MDS_ID11, '') = '' OR d.MDS_ID11 = MDS_ID11) AND (IFNULL(MDS_ID17, '') = '' OR d.MDS_ID17 = MDS_ID17)
     AND (IFNULL(ImageExt, '') = '' OR fn_InList(CONCAT('.', SUBSTRING_INDEX(d.FileName, '.', -1)), ImageExt));
END //

CREATE PROCEDURE pribeVik_GetDocumentCounts_v1(IN Company VARCHAR(20), IN EntityType VARCHAR(100), IN MDS_ID1 VARCHAR(50), IN MDS_ID2 VARCHAR(50),
  IN MDS_ID17 VARCHAR(50), IN ImageExt VARCHAR(400), IN IncludeERPImages VARCHAR(10))
BEGIN
  SELECT COUNT(*) AS `Count` FROM XIDocument d
   WHERE d.Company = Company AND d.EntityType = EntityType
     AND (IFNULL(MDS_ID1, '') = '' OR d.MDS_ID1 = MDS_ID1) AND (IFNULL(MDS_ID2, '') = '' OR d.MDS_ID2 = MDS_ID2)
     AND (IFNULL(MDS_ID17, '') = '' OR d.MDS_ID17 = MDS_ID17)
     AND (IFNULL(ImageExt, '') = '' OR fn_InList(CONCAT('.', SUBSTRING_INDEX(d.FileName, '.', -1)), ImageExt))
     AND (LOWER(IFNULL(IncludeERPImages, '')) IN ('1', 'true') OR d.IsERPImage = 0);
END //

DELIMITER ;
