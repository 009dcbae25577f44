-- The service log: a row per incoming or outgoing call, opened with the request and closed with
-- the reply. Load it into the database that the connection string "DAL" names.
CREATE TABLE IF NOT EXISTS TPA_ServiceLog (
    LogId INT AUTO_INCREMENT PRIMARY KEY,
    RequestUri TEXT,
    RequestMessage LONGTEXT,
    ResponseMessage LONGTEXT,
    RequestTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ResponseTime DATETIME NULL
);

DROP PROCEDURE IF EXISTS sp_TPA_InsertServiceLog;
DROP PROCEDURE IF EXISTS SP_UpdateLogs;

DELIMITER //
CREATE PROCEDURE sp_TPA_InsertServiceLog(IN RequestUri TEXT, IN RequestMessage LONGTEXT)
BEGIN
    INSERT INTO TPA_ServiceLog (RequestUri, RequestMessage) VALUES (RequestUri, RequestMessage);
    SELECT LAST_INSERT_ID();
END //

CREATE PROCEDURE SP_UpdateLogs(IN Id INT, IN ResMessage LONGTEXT)
BEGIN
    UPDATE TPA_ServiceLog SET ResponseMessage = ResMessage, ResponseTime = NOW() WHERE LogId = Id;
END //
DELIMITER ;
