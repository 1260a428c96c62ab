-- Server database of the classroom (teacher PC): the tables and stored procedures the code calls.
-- Load with: mariadb --socket=... < zxrdtser.sql  (server started with --lower_case_table_names=1).
CREATE DATABASE IF NOT EXISTS zxrdtser DEFAULT CHARACTER SET utf8mb4;
USE zxrdtser;

CREATE TABLE IF NOT EXISTS parainfo (
  paraName VARCHAR(100) NOT NULL PRIMARY KEY, paraValue TEXT NULL);

CREATE TABLE IF NOT EXISTS examination (
  eId INT NOT NULL AUTO_INCREMENT PRIMARY KEY, eNo INT NOT NULL DEFAULT 0, eName VARCHAR(200) NULL,
  eNum INT NOT NULL DEFAULT 0, eQNoList TEXT NULL, eClassList TEXT NULL, eValueList TEXT NULL,
  eTime INT NOT NULL DEFAULT 60, eTypeList TEXT NULL, eTypeNum TEXT NULL,
  eFixed INT NOT NULL DEFAULT 0, eInitTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP, KEY (eNo));

CREATE TABLE IF NOT EXISTS kaoshi (
  pid INT NOT NULL AUTO_INCREMENT PRIMARY KEY, userNo VARCHAR(50) NOT NULL DEFAULT '', userName VARCHAR(100) NULL,
  userClass VARCHAR(100) NULL, pcName VARCHAR(100) NULL, pcIP VARCHAR(100) NULL, starttime VARCHAR(40) NULL,
  overtime DATETIME NULL, state VARCHAR(50) NULL, ques VARCHAR(200) NULL, score VARCHAR(20) NULL,
  memo VARCHAR(500) NULL, scorelist VARCHAR(500) NULL, userMemo VARCHAR(50) NULL, KEY (userNo));

-- same columns in the same order as kaoshi ("INSERT INTO historykaoshi SELECT * FROM kaoshi")
CREATE TABLE IF NOT EXISTS historykaoshi (
  pid INT NOT NULL DEFAULT 0, userNo VARCHAR(50) NOT NULL DEFAULT '', userName VARCHAR(100) NULL,
  userClass VARCHAR(100) NULL, pcName VARCHAR(100) NULL, pcIP VARCHAR(100) NULL, starttime VARCHAR(40) NULL,
  overtime DATETIME NULL, state VARCHAR(50) NULL, ques VARCHAR(200) NULL, score VARCHAR(20) NULL,
  memo VARCHAR(500) NULL, scorelist VARCHAR(500) NULL, userMemo VARCHAR(50) NULL, KEY (pid), KEY (userNo));

CREATE TABLE IF NOT EXISTS syspc (
  pcId INT NOT NULL AUTO_INCREMENT PRIMARY KEY, pcName VARCHAR(100) NULL, pcNo VARCHAR(60) NOT NULL,
  pcIP VARCHAR(100) NULL, pcMac VARCHAR(100) NULL, pcCode VARCHAR(100) NULL, pcState INT NOT NULL DEFAULT 0,
  pcLogTime DATETIME NULL, pcLast DATETIME NULL, pcTest VARCHAR(100) NULL, pcJqm VARCHAR(40) NULL,
  pcStrZcm VARCHAR(60) NULL, pcNumZcm VARCHAR(40) NULL, pcIsReg INT NOT NULL DEFAULT 0, pcMemo VARCHAR(200) NULL,
  UNIQUE KEY (pcNo));

-- the roster import inserts only (userNo,userName,userClass,userSex,userMemo)
CREATE TABLE IF NOT EXISTS sysuser (
  userNo VARCHAR(50) NOT NULL, userPwd VARCHAR(50) NULL DEFAULT '123456', userName VARCHAR(100) NULL,
  userClass VARCHAR(100) NULL, userSex VARCHAR(10) NULL, userAge INT NULL DEFAULT 0, userStats INT NULL DEFAULT 0,
  userCreditID VARCHAR(50) NULL, userCardNo VARCHAR(50) NULL, userPhoneNumber VARCHAR(50) NULL,
  userMemo VARCHAR(200) NULL, KEY (userNo));

-- one file table per area, datafile_<AREA>; datafile_0 is the template the teacher copies (MyISAM files)
CREATE TABLE IF NOT EXISTS datafile_0 (
  fileName VARCHAR(100) NOT NULL PRIMARY KEY, fileBin LONGBLOB NULL, md5 VARCHAR(32) NULL, fileBk VARCHAR(10) NULL,
  lastdate DATETIME NULL) ENGINE=MyISAM;
CREATE TABLE IF NOT EXISTS datafile_system LIKE datafile_0;
CREATE TABLE IF NOT EXISTS datafile_sysdll LIKE datafile_0;
CREATE TABLE IF NOT EXISTS datafile_sysdll1 LIKE datafile_0;
CREATE TABLE IF NOT EXISTS datafile_zx LIKE datafile_0;

DELIMITER //
-- the client reads column my_con: success[<km>] (km = 4-letter subject code the teacher published)
CREATE OR REPLACE PROCEDURE getConStat(OUT my_con VARCHAR(100))
BEGIN
  SET my_con = CONCAT('success[', IFNULL((SELECT paraValue FROM parainfo WHERE paraName = 'km'), ''), ']');
  SELECT my_con;
END//
CREATE OR REPLACE PROCEDURE getValueByPara(OUT my_Value TEXT, IN para_Name VARCHAR(100))
BEGIN
  SET my_Value = IFNULL((SELECT paraValue FROM parainfo WHERE paraName = para_Name), '');
  SELECT my_Value;
END//
-- the exams the teacher selected (eFixed=2)
CREATE OR REPLACE PROCEDURE getLastExam()
BEGIN
  SELECT * FROM examination WHERE eFixed = 2 ORDER BY eInitTime DESC;
END//
CREATE OR REPLACE PROCEDURE getKaoshiList()
BEGIN
  SELECT * FROM kaoshi ORDER BY pid DESC;
END//
-- called at exam start and again at submit with the same userNo, starttime and memo; overtime = time of the last save
CREATE OR REPLACE PROCEDURE saveKaoshi(IN k_userNo VARCHAR(50), IN k_userName VARCHAR(100), IN k_userClass VARCHAR(100),
  IN k_pcName VARCHAR(100), IN k_pcIP VARCHAR(100), IN k_starttime VARCHAR(40), IN k_state VARCHAR(50),
  IN k_ques VARCHAR(200), IN k_score VARCHAR(20), IN k_memo VARCHAR(500), IN k_scorelist VARCHAR(500),
  IN k_userMemo VARCHAR(50))
BEGIN
  IF EXISTS (SELECT 1 FROM kaoshi WHERE userNo = k_userNo AND starttime = k_starttime AND memo = k_memo) THEN
    UPDATE kaoshi SET userName = k_userName, userClass = k_userClass, pcName = k_pcName, pcIP = k_pcIP,
      overtime = NOW(), state = k_state, ques = k_ques, score = k_score, scorelist = k_scorelist, userMemo = k_userMemo
      WHERE userNo = k_userNo AND starttime = k_starttime AND memo = k_memo;
  ELSE
    INSERT INTO kaoshi (userNo, userName, userClass, pcName, pcIP, starttime, overtime, state, ques, score, memo, scorelist, userMemo)
      VALUES (k_userNo, k_userName, k_userClass, k_pcName, k_pcIP, k_starttime, NOW(), k_state, k_ques, k_score, k_memo,
        k_scorelist, k_userMemo);
  END IF;
END//
CREATE OR REPLACE PROCEDURE getSysPCList()
BEGIN
  SELECT * FROM syspc ORDER BY pcIP;
END//
-- the teacher authorises what this returns: PCs not yet authorised first, newest first
CREATE OR REPLACE PROCEDURE getTop5Pc()
BEGIN
  SELECT * FROM syspc ORDER BY IFNULL(pcCode, '') = '' DESC, pcLast DESC LIMIT 5;
END//
-- upsert by pcNo; p_Id is "temp" for a new PC
CREATE OR REPLACE PROCEDURE saveSysPc(IN p_Id VARCHAR(20), IN p_Name VARCHAR(100), IN p_No VARCHAR(60),
  IN p_IP VARCHAR(100), IN p_Mac VARCHAR(100), IN p_State INT, IN p_Test VARCHAR(100), IN p_Jqm VARCHAR(40),
  IN p_StrZcm VARCHAR(60), IN p_NumZcm VARCHAR(40), IN p_IsReg INT, IN p_Memo VARCHAR(200), IN p_Code VARCHAR(100))
BEGIN
  INSERT INTO syspc (pcName, pcNo, pcIP, pcMac, pcCode, pcState, pcLogTime, pcLast, pcTest, pcJqm, pcStrZcm, pcNumZcm, pcIsReg, pcMemo)
    VALUES (p_Name, p_No, p_IP, p_Mac, p_Code, p_State, NOW(), NOW(), p_Test, p_Jqm, p_StrZcm, p_NumZcm, p_IsReg, p_Memo)
    ON DUPLICATE KEY UPDATE pcName = p_Name, pcIP = p_IP, pcMac = p_Mac, pcCode = p_Code, pcState = p_State,
      pcLast = NOW(), pcTest = p_Test, pcJqm = p_Jqm, pcStrZcm = p_StrZcm, pcNumZcm = p_NumZcm, pcIsReg = p_IsReg,
      pcMemo = p_Memo;
END//
-- file procedures: area_class names the table datafile_<area_class>
CREATE OR REPLACE PROCEDURE getFileMd5(IN file_Name VARCHAR(100), IN area_class VARCHAR(20))
BEGIN
  EXECUTE IMMEDIATE CONCAT('SELECT md5 FROM datafile_', area_class, ' WHERE fileName = ?') USING file_Name;
END//
CREATE OR REPLACE PROCEDURE getLastDate(IN area_class VARCHAR(20))
BEGIN
  EXECUTE IMMEDIATE CONCAT('SELECT MAX(lastdate) FROM datafile_', area_class);
END//
CREATE OR REPLACE PROCEDURE getFileContent(IN file_Name VARCHAR(100), IN area_class VARCHAR(20))
BEGIN
  EXECUTE IMMEDIATE CONCAT('SELECT fileBin FROM datafile_', area_class, ' WHERE fileName = ?') USING file_Name;
END//
CREATE OR REPLACE PROCEDURE getFileListMd5(IN area_class VARCHAR(20))
BEGIN
  EXECUTE IMMEDIATE CONCAT('SELECT fileName, md5, fileBk, lastdate FROM datafile_', area_class);
END//
DELIMITER ;
