-- Stand-in schema of the payroll parameter base c_paieacd (normally restored by the update from
-- c_paieacd.gz) for the payroll engine stand-in (stubs/PaieExpert): the contributions applied to
-- every payslip, rates in percent of the gross pay.
-- Load into an empty base: mariadb -h127.0.0.1 -ubridato -pbridato c_paieacd < c_paieacd.sql
CREATE TABLE IF NOT EXISTS RUBRIQUE (
  RUB_CODE VARCHAR(10) NOT NULL PRIMARY KEY,
  RUB_LIBELLE VARCHAR(100) NOT NULL DEFAULT '',
  RUB_TAUX_SALARIAL DOUBLE NOT NULL DEFAULT 0,
  RUB_TAUX_PATRONAL DOUBLE NOT NULL DEFAULT 0
);
