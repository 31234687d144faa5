-- Ixberia parts punch-out: distributors, and the sessions that hand the employee back to the
-- sign-in when the catalogue returns.
DELIMITER //

CREATE PROCEDURE pribeVik_GetAllIxberiaDetails_v1()
BEGIN
  SELECT s.IxberiaDistributerId, s.Distributer, s.DistributerId, s.DistributerPassword, s.CSSUrl, s.CallbackUrl, s.LastModifiedBy,
         s.LastModifiedDate
    FROM IxberiaSetup s ORDER BY s.Distributer;
END //

CREATE PROCEDURE pribeVik_GetIxberiaDetails_v1(IN Ixberiadistributer VARCHAR(200))
BEGIN
  SELECT s.IxberiaDistributerId, s.Distributer, s.DistributerId, s.DistributerPassword, s.CSSUrl, s.CallbackUrl FROM IxberiaSetup s
   WHERE s.Distributer = Ixberiadistributer OR CAST(s.IxberiaDistributerId AS CHAR) = Ixberiadistributer;
END //

-- Saves a distributor (IxberiadistributerId '' or 0 = new).
CREATE PROCEDURE pribeVik_SaveUpdateIxberiaSetupDetails_v1(IN IxberiadistributerId VARCHAR(20), IN Ixberiadistributer VARCHAR(200),
  IN DistributerPassword VARCHAR(400), IN DistributercallbackUrl VARCHAR(400), IN Distributerid VARCHAR(100), IN IxberiaCSSUrl VARCHAR(400),
  IN UserName VARCHAR(50))
BEGIN
  IF IFNULL(IxberiadistributerId, '') NOT IN ('', '0') THEN
    UPDATE IxberiaSetup s SET s.Distributer = Ixberiadistributer, s.DistributerPassword = IFNULL(DistributerPassword, ''),
           s.CallbackUrl = IFNULL(DistributercallbackUrl, ''), s.DistributerId = IFNULL(Distributerid, ''), s.CSSUrl = IFNULL(IxberiaCSSUrl, ''),
           s.LastModifiedBy = UserName, s.LastModifiedDate = UTC_TIMESTAMP()
     WHERE CAST(s.IxberiaDistributerId AS CHAR) = IxberiadistributerId;
  ELSE
    INSERT INTO IxberiaSetup (Distributer, DistributerId, DistributerPassword, CallbackUrl, CSSUrl, LastModifiedBy, LastModifiedDate)
    VALUES (Ixberiadistributer, IFNULL(Distributerid, ''), IFNULL(DistributerPassword, ''), IFNULL(DistributercallbackUrl, ''),
            IFNULL(IxberiaCSSUrl, ''), UserName, UTC_TIMESTAMP());
  END IF;
END //

-- Removes a distributor; the caller counts the rows removed.
CREATE PROCEDURE pribeVik_DeleteIxberiaDetails_v1(IN Distributerid VARCHAR(100))
BEGIN
  DELETE s FROM IxberiaSetup s WHERE CAST(s.IxberiaDistributerId AS CHAR) = Distributerid OR s.DistributerId = Distributerid;
END //

-- A punch-out session of an employee.
CREATE PROCEDURE pribeVik_Ixberia_SaveUserSession_v1(IN UserSessionID VARCHAR(200), IN employeeid INT)
BEGIN
  INSERT INTO IxberiaUserSession (UserSessionID, EmployeeID, CreatedOn)
  VALUES (UserSessionID, employeeid, UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE EmployeeID = VALUES(EmployeeID), CreatedOn = VALUES(CreatedOn);
END //

CREATE PROCEDURE pribeVik_Ixberia_UserSessionDetails_v1(IN UserSessionID VARCHAR(200))
BEGIN
  SELECT e.EmployeeNo AS UserID, e.PassKey FROM IxberiaUserSession s JOIN Employee e ON e.EmployeeID = s.EmployeeID
   WHERE s.UserSessionID = UserSessionID;
END //

DELIMITER ;
