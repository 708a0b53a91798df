-- Base C_Compta (une base par cabinet) : tables lues par les tableaux de bord iCompte : CABINET_PARAMETRE par
-- BRIDATOTableCabinet_parametre (toutes les colonnes de BRIDATOEnrCabinet_parametre), et PARAMETRE
-- où la couche BRIDATO.SQL lit la version de la base (sans ligne VERSION_BASE : version 0).

CREATE TABLE parametre (
  par_section VARCHAR(32) NOT NULL,
  par_entree VARCHAR(32) NOT NULL,
  par_val VARCHAR(255) NULL,
  PRIMARY KEY (par_section, par_entree)
);

CREATE TABLE cabinet_parametre (
  cab_code VARCHAR(32) NOT NULL,
  cab_long_cpt SMALLINT NULL,
  cab_ech TINYINT(1) NULL,
  cab_ctrl_cpt TINYINT(1) NULL,
  cab_dup_int TEXT NULL,
  cab_raz_lib TEXT NULL,
  cab_raz_num_cpt TEXT NULL,
  cab_cpt09 TEXT NULL,
  cab_la0 TEXT NULL,
  cab_la1 TEXT NULL,
  cab_la2 TEXT NULL,
  cab_la3 TEXT NULL,
  cab_la4 TEXT NULL,
  cab_la5 TEXT NULL,
  cab_la6 TEXT NULL,
  cab_la7 TEXT NULL,
  cab_la8 TEXT NULL,
  cab_la9 TEXT NULL,
  cab_aff_rs TINYINT(1) NULL,
  cab_num_agr_dgi TEXT NULL,
  cab_email_editdfc TEXT NULL,
  cab_email_editva TEXT NULL,
  cab_alias_tedeco TEXT NULL,
  cab_date_cpt DATE NULL,
  cab_num_gen_jour INT NULL,
  cab_num_agr_oga TEXT NULL,
  cab_signe TINYINT(1) NULL,
  cab_dos_code TEXT NULL,
  cab_pos_deb_cre TINYINT(1) NULL,
  cab_par_saisie0 TEXT NULL,
  cab_par_saisie1 TEXT NULL,
  cab_par_saisie2 TEXT NULL,
  cab_par_saisie3 TEXT NULL,
  cab_par_saisie4 TEXT NULL,
  cab_par_saisie5 TEXT NULL,
  cab_saisie SMALLINT NULL,
  cab_aff_tab_bord TEXT NULL,
  cab_date_agr_oga DATE NULL,
  cab_email_edipaye TEXT NULL,
  cab_orient_dotations INT NULL,
  cab_orient_inventaire INT NULL,
  cab_email_edirequete TEXT NULL,
  cab_choix_etebac INT NULL,
  cab_masq_piece TEXT NULL,
  cab_masq_date TEXT NULL,
  cab_aff_date_edition TEXT NULL,
  PRIMARY KEY (cab_code)
);

