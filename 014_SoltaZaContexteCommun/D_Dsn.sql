-- Stored objects of the DSN context base, run by BRIDATODescriptionModele after the tables of
-- D_Dsn.ini are created (and again on each upgrade). The reader ends a statement on a one-character
-- delimiter, hence "|" around the function body.
-- AZUUID(table, min, max, step): next primary key of a table, asked by the ORM for records whose
-- key is still 0 (BridatoBddMySqlConnexion). The last key given per table is kept in
-- AZUUID_COMPTEUR; keys start above min, and max (when above min) is the last key allowed.
CREATE TABLE IF NOT EXISTS AZUUID_COMPTEUR (AZC_TABLE VARCHAR(64) NOT NULL PRIMARY KEY, AZC_ID BIGINT NOT NULL);

DROP FUNCTION IF EXISTS AZUUID;

DELIMITER |
CREATE FUNCTION AZUUID(pNomTable VARCHAR(64), pMin INT, pMax INT, pPas INT) RETURNS BIGINT
MODIFIES SQL DATA
BEGIN
  DECLARE vId BIGINT;
  INSERT INTO AZUUID_COMPTEUR (AZC_TABLE, AZC_ID) VALUES (pNomTable, pMin + pPas)
    ON DUPLICATE KEY UPDATE AZC_ID = GREATEST(AZC_ID, pMin) + pPas;
  SELECT AZC_ID INTO vId FROM AZUUID_COMPTEUR WHERE AZC_TABLE = pNomTable;
  IF pMax > pMin AND vId > pMax THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'AZUUID : plage d''identifiants epuisee';
  END IF;
  RETURN vId;
END|
DELIMITER ;
