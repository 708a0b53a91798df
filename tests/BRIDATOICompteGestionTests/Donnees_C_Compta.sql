INSERT INTO cabinet_parametre (cab_code, cab_ech) VALUES ('CAB', 1);
