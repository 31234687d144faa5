-- Key-vault configuration of the tenant database, read and written by the stand-in key-vault
-- library (stubs/KeyVaultDLL: KeyVaultConfig, KeyVaultManager). One record per product,
-- environment, tenant, company and enterprise unit; URL, client id, secret and tenant id are
-- stored encrypted as the callers give them. No record: the key vault is off.
CREATE TABLE IF NOT EXISTS KeyVaultConfig (
  Product VARCHAR(100) NOT NULL,
  Environment VARCHAR(100) NOT NULL,
  TenantCode VARCHAR(100) NOT NULL DEFAULT '',
  Company INT NOT NULL,
  EnterpriseUnit VARCHAR(100) NOT NULL DEFAULT '',
  KeyVaultURL VARCHAR(2000),
  ClientID VARCHAR(2000),
  ClientSecret VARCHAR(2000),
  TenantID VARCHAR(2000),
  IsActive TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy VARCHAR(100),
  CreatedOn DATETIME,
  ModifiedBy VARCHAR(100),
  ModifiedOn DATETIME,
  PRIMARY KEY (Product, Environment, TenantCode, Company, EnterpriseUnit)
);

DELIMITER //

DROP PROCEDURE IF EXISTS KeyVaultConfig_Get //
CREATE PROCEDURE KeyVaultConfig_Get(IN Product VARCHAR(100), IN Environment VARCHAR(100), IN TenantCode VARCHAR(100),
                                    IN Company INT, IN EnterpriseUnit VARCHAR(100))
BEGIN
  SELECT k.KeyVaultURL, k.ClientID, k.ClientSecret, k.TenantID, k.IsActive
  FROM KeyVaultConfig k
  WHERE k.Product = Product AND k.Environment = Environment AND k.TenantCode = IFNULL(TenantCode, '')
    AND k.Company = Company AND k.EnterpriseUnit = IFNULL(EnterpriseUnit, '');
END //

DROP PROCEDURE IF EXISTS KeyVaultConfig_Set //
CREATE PROCEDURE KeyVaultConfig_Set(IN Product VARCHAR(100), IN Environment VARCHAR(100), IN TenantCode VARCHAR(100),
                                    IN Company INT, IN EnterpriseUnit VARCHAR(100), IN KeyVaultURL VARCHAR(2000),
                                    IN ClientID VARCHAR(2000), IN ClientSecret VARCHAR(2000), IN TenantID VARCHAR(2000),
                                    IN IsActive TINYINT(1), IN CreatedBy VARCHAR(100))
BEGIN
  INSERT INTO KeyVaultConfig (Product, Environment, TenantCode, Company, EnterpriseUnit, KeyVaultURL, ClientID,
                              ClientSecret, TenantID, IsActive, CreatedBy, CreatedOn)
  VALUES (Product, Environment, IFNULL(TenantCode, ''), Company, IFNULL(EnterpriseUnit, ''), KeyVaultURL, ClientID,
          ClientSecret, TenantID, IsActive, CreatedBy, UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE KeyVaultConfig.KeyVaultURL = KeyVaultURL, KeyVaultConfig.ClientID = ClientID,
    KeyVaultConfig.ClientSecret = ClientSecret, KeyVaultConfig.TenantID = TenantID, KeyVaultConfig.IsActive = IsActive,
    KeyVaultConfig.ModifiedBy = CreatedBy, KeyVaultConfig.ModifiedOn = UTC_TIMESTAMP();
END //

DROP PROCEDURE IF EXISTS KeyVaultConfig_Update //
CREATE PROCEDURE KeyVaultConfig_Update(IN Product VARCHAR(100), IN Environment VARCHAR(100), IN TenantCode VARCHAR(100),
                                       IN Company INT, IN EnterpriseUnit VARCHAR(100), IN KeyVaultURL VARCHAR(2000),
                                       IN ClientID VARCHAR(2000), IN ClientSecret VARCHAR(2000), IN TenantID VARCHAR(2000),
                                       IN IsActive TINYINT(1), IN ModifiedBy VARCHAR(100))
BEGIN
  UPDATE KeyVaultConfig k
  SET k.KeyVaultURL = KeyVaultURL, k.ClientID = ClientID, k.ClientSecret = ClientSecret, k.TenantID = TenantID,
      k.IsActive = IsActive, k.ModifiedBy = ModifiedBy, k.ModifiedOn = UTC_TIMESTAMP()
  WHERE k.Product = Product AND k.Environment = Environment AND k.TenantCode = IFNULL(TenantCode, '')
    AND k.Company = Company AND k.EnterpriseUnit = IFNULL(EnterpriseUnit, '');
END //

DELIMITER ;
