-- Base C_Compta (une base par cabinet), rejouable : CABINET_PARAMETRE (tableaux de bord iCompte), PARAMETRE
-- où la couche BRIDATO.SQL lit la version de la base (sans ligne VERSION_BASE : version 0), et les tables de
-- ContexteC_ComtpaICompte qu'atteint ACDiCompteMetier, avec toutes les colonnes de leur enregistrement BRIDATOEnr*.

CREATE TABLE IF NOT EXISTS parametre (
  par_section VARCHAR(32) NOT NULL,
  par_entree VARCHAR(32) NOT NULL,
  par_val VARCHAR(255) NULL,
  PRIMARY KEY (par_section, par_entree)
);

CREATE TABLE IF NOT EXISTS cabinet_parametre (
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

CREATE TABLE IF NOT EXISTS archivage_adn_compta (
  arch_code INT NOT NULL AUTO_INCREMENT,
  arch_debut_ex DATETIME NULL,
  arch_fin_ex DATETIME NULL,
  arch_date_gen DATETIME NULL,
  cab_code TEXT NULL,
  dos_code TEXT NULL,
  col_code TEXT NULL,
  arch_acs TEXT NULL,
  arch_acsmemo TEXT NULL,
  arch_ars TEXT NULL,
  arch_arsmemo TEXT NULL,
  arch_adsnum TEXT NULL,
  arch_num TEXT NULL,
  arch_nom_fichier TEXT NULL,
  arch_jdc_prepare INT NULL DEFAULT 0,
  PRIMARY KEY (arch_code)
);

CREATE TABLE IF NOT EXISTS banque_tiers (
  bqe_code INT NOT NULL AUTO_INCREMENT,
  tier_code INT NULL DEFAULT 0,
  bqe_date_rum DATETIME NULL,
  bqe_date_frst DATETIME NULL,
  bqe_lib TEXT NULL,
  bqe_dom TEXT NULL,
  bqe_etab TEXT NULL,
  bqe_guichet TEXT NULL,
  bqe_cpt TEXT NULL,
  bqe_regl TEXT NULL,
  bqe_num_voie TEXT NULL,
  bqe_nat_voie TEXT NULL,
  bqe_hameau TEXT NULL,
  bqe_cplt TEXT NULL,
  bqe_postal TEXT NULL,
  bqe_bureau TEXT NULL,
  bqe_iban TEXT NULL,
  bqe_swift TEXT NULL,
  bqe_rum TEXT NULL,
  PRIMARY KEY (bqe_code)
);

CREATE TABLE IF NOT EXISTS bridato_banque (
  bridato_code INT NULL DEFAULT 0,
  bridato_bqcpt TEXT NULL,
  bridato_bqrib TEXT NULL,
  bridato_bqban TEXT NULL,
  bridato_bqgui TEXT NULL,
  bridato_iban TEXT NULL,
  bridato_swift TEXT NULL,
  dos_code TEXT NULL,
  bridato_jnl TEXT NULL,
  bridato_cpt TEXT NULL,
  bridato_perd DATETIME NULL,
  bridato_perf TEXT NULL,
  bridato_sldd DOUBLE NULL DEFAULT 0,
  bridato_sldf DOUBLE NULL DEFAULT 0,
  bridato_transfert DATETIME NULL,
  bridato_nomfic TEXT NULL,
  bridato_contenu TEXT NULL,
  bridato_avanc INT NULL DEFAULT 0,
  bridato_code_replica INT NULL DEFAULT 0,
  cab_code TEXT NULL
);

CREATE TABLE IF NOT EXISTS bridato_banque_interface (
  bridato_bqi_entete INT NULL DEFAULT 0,
  bridato_bqi_code VARCHAR(255) NOT NULL,
  bridato_bqi_date INT NULL DEFAULT 0,
  bridato_bqi_libelle INT NULL DEFAULT 0,
  bridato_bqi_lib_int TEXT NULL,
  bridato_bqi_sep TEXT NULL,
  bridato_bqi_debit INT NULL DEFAULT 0,
  bridato_bqi_credit INT NULL DEFAULT 0,
  bridato_bqi_piece INT NULL DEFAULT 0,
  bridato_bqi_date_valeur INT NULL DEFAULT 0,
  bridato_bqi_format_date TEXT NULL,
  bridato_bqi_code_operation INT NULL DEFAULT 0,
  PRIMARY KEY (bridato_bqi_code)
);

CREATE TABLE IF NOT EXISTS bridato_banque_lib (
  bridato_bq_code VARCHAR(255) NOT NULL,
  bridato_bq_lib TEXT NULL,
  PRIMARY KEY (bridato_bq_code)
);

CREATE TABLE IF NOT EXISTS bridato_banque_param (
  bridato_param_code INT NOT NULL AUTO_INCREMENT,
  bridato_param_lib TEXT NULL,
  bridato_param_mt DOUBLE NULL DEFAULT 0,
  bridato_param_dr TEXT NULL,
  bridato_param_cpt TEXT NULL,
  bridato_param_jour_min INT NULL DEFAULT 0,
  bridato_param_jour_max INT NULL DEFAULT 0,
  bridato_param_tolerance DOUBLE NULL DEFAULT 0,
  bridato_param_lib_ecr TEXT NULL,
  bridato_code_ope TEXT NULL,
  bridato_param_reg_code INT NULL DEFAULT 0,
  bridato_param_reg_param TEXT NULL,
  bridato_param_jnl TEXT NULL,
  PRIMARY KEY (bridato_param_code)
);

CREATE TABLE IF NOT EXISTS categorie (
  cat_code INT NOT NULL AUTO_INCREMENT,
  cat_lib TEXT NULL,
  cat_racines TEXT NULL,
  pr_code TEXT NULL,
  PRIMARY KEY (cat_code)
);

CREATE TABLE IF NOT EXISTS controle_bal_cd (
  cb_bloque TINYINT(1) NULL DEFAULT 0,
  cb_code VARCHAR(255) NOT NULL,
  cb_formule TEXT NULL,
  cb_libelle TEXT NULL,
  PRIMARY KEY (cb_code)
);

CREATE TABLE IF NOT EXISTS controle_bal_pers (
  cb_bloque TINYINT(1) NULL DEFAULT 0,
  cb_code VARCHAR(255) NOT NULL,
  cb_formule TEXT NULL,
  cb_libelle TEXT NULL,
  PRIMARY KEY (cb_code)
);

CREATE TABLE IF NOT EXISTS corresp_eic (
  cor_eic VARCHAR(255) NOT NULL,
  ec_code TEXT NULL,
  PRIMARY KEY (cor_eic)
);

CREATE TABLE IF NOT EXISTS cycle (
  cyc_code VARCHAR(255) NOT NULL,
  cyc_lib TEXT NULL,
  cyc_autres TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (cyc_code)
);

CREATE TABLE IF NOT EXISTS cycle_ori (
  ori_code SMALLINT NULL DEFAULT 0,
  cyc_ori_id INT NOT NULL AUTO_INCREMENT,
  cyc_code TEXT NULL,
  PRIMARY KEY (cyc_ori_id)
);

CREATE TABLE IF NOT EXISTS destinataire (
  dest_code VARCHAR(255) NOT NULL,
  dest_lib TEXT NULL,
  dest_siren TEXT NULL,
  dest_nic TEXT NULL,
  tmp_dest_num_voie INT NULL DEFAULT 0,
  dest_nom_voie TEXT NULL,
  dest_cplt TEXT NULL,
  dest_ville TEXT NULL,
  dest_cp TEXT NULL,
  dest_type TEXT NULL,
  dest_pays TEXT NULL,
  dest_num_gtc TEXT NULL,
  dest_nom_expert TEXT NULL,
  dest_code_banque TEXT NULL,
  dest_support_envoi TEXT NULL,
  dest_type_envoi TEXT NULL,
  dest_tel TEXT NULL,
  dest_fax TEXT NULL,
  dest_email TEXT NULL,
  dest_agr_oga TEXT NULL,
  dest_cpt_code TEXT NULL,
  dest_num_voie TEXT NULL,
  PRIMARY KEY (dest_code)
);

CREATE TABLE IF NOT EXISTS destinataire_note (
  dn_code VARCHAR(255) NOT NULL,
  dn_lib TEXT NULL,
  dn_model TEXT NULL,
  PRIMARY KEY (dn_code)
);

CREATE TABLE IF NOT EXISTS document_cycle (
  doc_code INT NOT NULL AUTO_INCREMENT,
  doc_chemin TEXT NULL,
  doc_nom TEXT NULL,
  doc_copie TINYINT(1) NULL DEFAULT 0,
  cyc_code TEXT NULL,
  daa_id INT NULL DEFAULT 0,
  doc_modele_ged TINYINT(1) NULL DEFAULT 0,
  arboged_ch TEXT NULL,
  arboged_id INT NULL DEFAULT 0,
  doc_inclus_da TINYINT(1) NULL DEFAULT 0,
  doc_fic_ged TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (doc_code)
);

CREATE TABLE IF NOT EXISTS ecriture_type (
  et_code VARCHAR(255) NOT NULL,
  et_lib TEXT NULL,
  et_masque_saisie TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (et_code)
);

CREATE TABLE IF NOT EXISTS edi2561 (
  edi2561_code INT NOT NULL AUTO_INCREMENT,
  edi2561_val DATETIME NULL,
  edi2561_gen DATETIME NULL,
  edi261_periode DATETIME NULL,
  dos_code TEXT NULL,
  cab_code TEXT NULL,
  edi2561_memo TEXT NULL,
  edi2561_rect TEXT NULL,
  edi2561_nomi TEXT NULL,
  edi2561_memo_quater TEXT NULL,
  PRIMARY KEY (edi2561_code)
);

CREATE TABLE IF NOT EXISTS gen_edi_tdfc (
  get_code INT NOT NULL AUTO_INCREMENT,
  get_num TEXT NULL,
  get_millesime INT NULL DEFAULT 0,
  get_date DATETIME NULL,
  get_heure DATETIME NULL,
  get_fichier TEXT NULL,
  get_type_envoi TEXT NULL,
  get_type_decl TEXT NULL,
  get_prem_envoi TINYINT(1) NULL DEFAULT 0,
  get_date_recept_cr DATETIME NULL,
  get_motif_cr TEXT NULL,
  get_niveau_acc TEXT NULL,
  get_heure_recept_cr DATETIME NULL,
  get_type_edi TEXT NULL,
  dos_code TEXT NULL,
  get_motif_ars TEXT NULL,
  get_attestation_og TEXT NULL,
  get_mtt_teleregler DOUBLE NULL DEFAULT 0,
  get_col_code TEXT NULL,
  get_ident_dest TEXT NULL,
  get_rof TEXT NULL,
  get_niveau_acs TEXT NULL,
  cab_code TEXT NULL,
  get_periode DATETIME NULL,
  tmp_get_num_decl INT NULL DEFAULT 0,
  get_dads INT NULL DEFAULT 0,
  get_num_decl TEXT NULL,
  PRIMARY KEY (get_code)
);

CREATE TABLE IF NOT EXISTS int_immo (
  int_code INT NOT NULL AUTO_INCREMENT,
  int_lib TEXT NULL,
  int_sep TEXT NULL,
  int_suppr_exist TINYINT(1) NULL DEFAULT 0,
  int_calc_num TINYINT(1) NULL DEFAULT 0,
  int_nb_lig_ignore INT NULL DEFAULT 0,
  int_lin TEXT NULL,
  int_deg TEXT NULL,
  int_uo TEXT NULL,
  int_na TEXT NULL,
  int_duree TEXT NULL,
  int_recalc_tx_deg TINYINT(1) NULL DEFAULT 0,
  int_modif_dates_deg TINYINT(1) NULL DEFAULT 0,
  int_format_dates TEXT NULL,
  int_car_igno TEXT NULL,
  PRIMARY KEY (int_code)
);

CREATE TABLE IF NOT EXISTS int_immo_detail (
  int_code INT NULL DEFAULT 0,
  int_champ TEXT NULL,
  int_pos INT NULL DEFAULT 0,
  int_obligatoire TINYINT(1) NULL DEFAULT 0,
  int_detail_id INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (int_detail_id)
);

CREATE TABLE IF NOT EXISTS interface (
  int_radical TINYINT(1) NULL DEFAULT 0,
  int_format_win TINYINT(1) NULL DEFAULT 0,
  int_raz_fichiers TINYINT(1) NULL DEFAULT 0,
  int_cent TINYINT(1) NULL DEFAULT 0,
  ib_code INT NULL DEFAULT 0,
  ie_code INT NULL DEFAULT 0,
  int_suppr_zero TINYINT(1) NULL DEFAULT 0,
  int_code VARCHAR(255) NOT NULL,
  int_lib TEXT NULL,
  int_cpt_c_deb TEXT NULL,
  int_cpt_c_fin TEXT NULL,
  int_cpt_f_deb TEXT NULL,
  int_cpt_f_fin TEXT NULL,
  int_type_sep TEXT NULL,
  int_commentaire TEXT NULL,
  PRIMARY KEY (int_code)
);

CREATE TABLE IF NOT EXISTS interface_balance (
  ib_code INT NOT NULL AUTO_INCREMENT,
  ib_cpt_pos INT NULL DEFAULT 0,
  ib_cpt_lg INT NULL DEFAULT 0,
  ib_int_pos INT NULL DEFAULT 0,
  ib_int_lg INT NULL DEFAULT 0,
  ib_deb_n_pos INT NULL DEFAULT 0,
  ib_deb_n_lg INT NULL DEFAULT 0,
  ib_cre_n_pos INT NULL DEFAULT 0,
  ib_cre_n_lg INT NULL DEFAULT 0,
  ib_dc_n_pos INT NULL DEFAULT 0,
  ib_dc_n_lg INT NULL DEFAULT 0,
  ib_deb_nm1_pos INT NULL DEFAULT 0,
  ib_deb_nm1_lg INT NULL DEFAULT 0,
  ib_cre_nm1_pos INT NULL DEFAULT 0,
  ib_cre_nm1_lg INT NULL DEFAULT 0,
  ib_dc_nm1_pos INT NULL DEFAULT 0,
  ib_dc_nm1_lg INT NULL DEFAULT 0,
  ib_deb_nm2_pos INT NULL DEFAULT 0,
  ib_deb_nm2_lg INT NULL DEFAULT 0,
  ib_cre_nm2_pos INT NULL DEFAULT 0,
  ib_cre_nm2_lg INT NULL DEFAULT 0,
  ib_dc_nm2_pos INT NULL DEFAULT 0,
  ib_dc_nm2_lg INT NULL DEFAULT 0,
  ib_deb_np1_pos INT NULL DEFAULT 0,
  ib_deb_np1_lg INT NULL DEFAULT 0,
  ib_cre_np1_pos INT NULL DEFAULT 0,
  ib_cre_np1_lg INT NULL DEFAULT 0,
  ib_dc_np1_pos INT NULL DEFAULT 0,
  ib_dc_np1_lg INT NULL DEFAULT 0,
  ib_entete INT NULL DEFAULT 0,
  ib_date_import DATETIME NULL,
  ib_dc_n_val TEXT NULL,
  ib_dc_nm1_val TEXT NULL,
  ib_dc_nm2_val TEXT NULL,
  ib_dc_np1_val TEXT NULL,
  ib_car_ignore TEXT NULL,
  ib_sep_txt TEXT NULL,
  PRIMARY KEY (ib_code)
);

CREATE TABLE IF NOT EXISTS interface_ecriture (
  ie_code INT NOT NULL AUTO_INCREMENT,
  ie_jnl_pos INT NULL DEFAULT 0,
  ie_jnl_lg INT NULL DEFAULT 0,
  ie_cpt_pos INT NULL DEFAULT 0,
  ie_cpt_lg INT NULL DEFAULT 0,
  ie_int_pos INT NULL DEFAULT 0,
  ie_int_lg INT NULL DEFAULT 0,
  ie_annee_pos INT NULL DEFAULT 0,
  ie_annee_lg INT NULL DEFAULT 0,
  ie_mois_pos INT NULL DEFAULT 0,
  ie_mois_lg INT NULL DEFAULT 0,
  ie_jour_pos INT NULL DEFAULT 0,
  ie_jour_lg INT NULL DEFAULT 0,
  ie_piece_pos INT NULL DEFAULT 0,
  ie_piece_lg INT NULL DEFAULT 0,
  ie_deb_pos INT NULL DEFAULT 0,
  ie_deb_lg INT NULL DEFAULT 0,
  ie_cre_pos INT NULL DEFAULT 0,
  ie_cre_lg INT NULL DEFAULT 0,
  ie_dc_pos INT NULL DEFAULT 0,
  ie_dc_lg INT NULL DEFAULT 0,
  ie_dc_val TEXT NULL,
  ie_dev_pos INT NULL DEFAULT 0,
  ie_dev_lg INT NULL DEFAULT 0,
  ie_tri TINYINT(1) NULL DEFAULT 0,
  ie_format_date TEXT NULL,
  ie_let_pos INT NULL DEFAULT 0,
  ie_let_lg INT NULL DEFAULT 0,
  ie_entete INT NULL DEFAULT 0,
  ie_annee_ech_pos INT NULL DEFAULT 0,
  ie_annee_ech_lg INT NULL DEFAULT 0,
  ie_mois_ech_pos INT NULL DEFAULT 0,
  ie_mois_ech_lg INT NULL DEFAULT 0,
  ie_jour_ech_pos INT NULL DEFAULT 0,
  ie_jour_ech_lg INT NULL DEFAULT 0,
  ie_format_date_ech TEXT NULL,
  ie_car_ignore TEXT NULL,
  ie_sep_txt TEXT NULL,
  ie_rupture_piece TINYINT(1) NULL DEFAULT 0,
  ie_sec1_pos INT NULL DEFAULT 0,
  ie_sec1_lg INT NULL DEFAULT 0,
  ie_sec2_pos INT NULL DEFAULT 0,
  ie_sec2_lg INT NULL DEFAULT 0,
  ie_sec3_pos INT NULL DEFAULT 0,
  ie_sec3_lg INT NULL DEFAULT 0,
  ie_lib_ana_pos INT NULL DEFAULT 0,
  ie_lib_ana_lg INT NULL DEFAULT 0,
  ie_lib_cpt_pos INT NULL DEFAULT 0,
  ie_lib_cpt_lg INT NULL DEFAULT 0,
  ie_aux_cli_pos INT NULL DEFAULT 0,
  ie_aux_cli_lg INT NULL DEFAULT 0,
  ie_aux_cli_radical TEXT NULL,
  ie_aux_four_pos INT NULL DEFAULT 0,
  ie_aux_four_lg INT NULL DEFAULT 0,
  ie_aux_four_radical TEXT NULL,
  ie_unite_pos INT NULL DEFAULT 0,
  ie_unite_lg INT NULL DEFAULT 0,
  ie_qu_pos INT NULL DEFAULT 0,
  ie_qu_lg INT NULL DEFAULT 0,
  ie_rglt_pos INT NULL DEFAULT 0,
  ie_rglt_lg INT NULL DEFAULT 0,
  ie_rglt_types TEXT NULL,
  PRIMARY KEY (ie_code)
);

CREATE TABLE IF NOT EXISTS interface_quadra (
  iq_code_dossier VARCHAR(255) NOT NULL,
  iq_dos_nom TEXT NULL,
  iq_col_recup TEXT NULL,
  iq_code_dossier_recep TEXT NULL,
  PRIMARY KEY (iq_code_dossier)
);

CREATE TABLE IF NOT EXISTS ligne_plan_echeancier (
  lpe_code INT NOT NULL AUTO_INCREMENT,
  lpe_delais INT NULL DEFAULT 0,
  lpe_fin_mois TINYINT(1) NULL DEFAULT 0,
  lpe_jour INT NULL DEFAULT 0,
  lpe_taux DOUBLE NULL DEFAULT 0,
  pec_code TEXT NULL,
  lpe_decad TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (lpe_code)
);

CREATE TABLE IF NOT EXISTS ligne_type (
  lt_code INT NOT NULL AUTO_INCREMENT,
  lt_lib TEXT NULL,
  lt_ordre INT NULL DEFAULT 0,
  lt_cpt TEXT NULL,
  lt_col TEXT NULL,
  et_code TEXT NULL,
  lt_tva_code TEXT NULL,
  lt_tva_montant DOUBLE NULL DEFAULT 0,
  lt_qte DOUBLE NULL DEFAULT 0,
  lt_unite TEXT NULL,
  lt_formule TEXT NULL,
  lt_montant TEXT NULL,
  PRIMARY KEY (lt_code)
);

CREATE TABLE IF NOT EXISTS liste_import (
  lim_id INT NOT NULL AUTO_INCREMENT,
  lim_code_ihm INT NULL DEFAULT 0,
  lim_lib TEXT NULL,
  PRIMARY KEY (lim_id)
);

CREATE TABLE IF NOT EXISTS locaux (
  loc_parking TINYINT(1) NULL DEFAULT 0,
  loc_soussol TINYINT(1) NULL DEFAULT 0,
  loc_surf_princ DOUBLE NULL DEFAULT 0,
  loc_surf_sec_couv DOUBLE NULL DEFAULT 0,
  loc_surf_sec_non_couv DOUBLE NULL DEFAULT 0,
  loc_surf_park_couv DOUBLE NULL DEFAULT 0,
  loc_surf_park_non_couv DOUBLE NULL DEFAULT 0,
  loc_id INT NOT NULL AUTO_INCREMENT,
  loc_invariant TEXT NULL,
  loc_reference TEXT NULL,
  loc_cab TEXT NULL,
  loc_dos TEXT NULL,
  loc_occupation TEXT NULL,
  loc_adr1 TEXT NULL,
  loc_adr2 TEXT NULL,
  loc_descr_lot TEXT NULL,
  loc_siren TEXT NULL,
  loc_nom_denom TEXT NULL,
  loc_prenom_suite TEXT NULL,
  loc_titre_fj TEXT NULL,
  ocfi_rof TEXT NULL,
  ocfi_activite TEXT NULL,
  ocfi_adr_numvoie TEXT NULL,
  ocfi_adr_compl TEXT NULL,
  ocfi_adr_cp TEXT NULL,
  ocfi_adr_ville TEXT NULL,
  loc_categ_revise TEXT NULL,
  loc_cadastral_depart TEXT NULL,
  loc_cadastral_commune TEXT NULL,
  loc_cadastral_prefixe_sec TEXT NULL,
  loc_cadastral_sec TEXT NULL,
  loc_cadastral_num_plan TEXT NULL,
  PRIMARY KEY (loc_id)
);

CREATE TABLE IF NOT EXISTS mission (
  mis_code VARCHAR(255) NOT NULL,
  mis_lib TEXT NULL,
  PRIMARY KEY (mis_code)
);

CREATE TABLE IF NOT EXISTS parametrage (
  par_code INT NOT NULL AUTO_INCREMENT,
  par_cpt_euro_deb TEXT NULL,
  par_cpt_euro_cre TEXT NULL,
  par_ver_cycle INT NULL DEFAULT 0,
  par_avancement TINYINT(1) NULL DEFAULT 0,
  par_sf_dos_code_unq TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (par_code)
);

CREATE TABLE IF NOT EXISTS plafond_co2 (
  plc_code INT NULL DEFAULT 0,
  plc_date DATETIME NULL,
  plc_tx_co2 DOUBLE NULL DEFAULT 0,
  plc_montant DOUBLE NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS plan_classement_cycle (
  pcc_code INT NOT NULL AUTO_INCREMENT,
  arboged_id INT NULL DEFAULT 0,
  pcc_defaut TINYINT(1) NULL DEFAULT 0,
  arboged_ch TEXT NULL,
  cyc_code TEXT NULL,
  PRIMARY KEY (pcc_code)
);

CREATE TABLE IF NOT EXISTS plan_echeancier (
  pec_code VARCHAR(255) NOT NULL,
  pec_lib TEXT NULL,
  PRIMARY KEY (pec_code)
);

CREATE TABLE IF NOT EXISTS plan_reference (
  pr_code VARCHAR(255) NOT NULL,
  pr_lib TEXT NULL,
  PRIMARY KEY (pr_code)
);

CREATE TABLE IF NOT EXISTS racine_cycle (
  rc_code INT NOT NULL AUTO_INCREMENT,
  rc_racine TEXT NULL,
  rc_lib TEXT NULL,
  cyc_code TEXT NULL,
  PRIMARY KEY (rc_code)
);

CREATE TABLE IF NOT EXISTS racine_reference (
  rr_code INT NOT NULL AUTO_INCREMENT,
  rr_rac TEXT NULL,
  rr_lib TEXT NULL,
  pr_code TEXT NULL,
  PRIMARY KEY (rr_code)
);

CREATE TABLE IF NOT EXISTS reco_tiers (
  reco_code INT NOT NULL AUTO_INCREMENT,
  reco_type TEXT NULL,
  reco_taux DOUBLE NULL DEFAULT 0,
  reco_left DOUBLE NULL DEFAULT 0,
  reco_right DOUBLE NULL DEFAULT 0,
  reco_top DOUBLE NULL DEFAULT 0,
  reco_bottom DOUBLE NULL DEFAULT 0,
  tier_code INT NULL DEFAULT 0,
  PRIMARY KEY (reco_code)
);

CREATE TABLE IF NOT EXISTS talravex (
  mi_id INT NOT NULL AUTO_INCREMENT,
  mi_type TEXT NULL,
  mi_valeur TEXT NULL,
  PRIMARY KEY (mi_id)
);

CREATE TABLE IF NOT EXISTS tiers (
  tier_code INT NOT NULL AUTO_INCREMENT,
  bqe_code INT NULL DEFAULT 0,
  tier_rs TEXT NULL,
  tier_num_voie TEXT NULL,
  tier_nat_voie TEXT NULL,
  tier_hameau TEXT NULL,
  tier_cplt TEXT NULL,
  tier_postal TEXT NULL,
  tier_bureau TEXT NULL,
  tier_tel TEXT NULL,
  tier_fax TEXT NULL,
  tier_insee TEXT NULL,
  tier_siren TEXT NULL,
  tier_nic TEXT NULL,
  tier_ape TEXT NULL,
  tier_cee TEXT NULL,
  tier_frp TEXT NULL,
  tier_cdi TEXT NULL,
  tier_ref TEXT NULL,
  tier_regl TEXT NULL,
  cpt_code TEXT NULL,
  tier_profession TEXT NULL,
  tier_prenom TEXT NULL,
  tier_adr_email TEXT NULL,
  tier_pays TEXT NULL,
  tier_zone_ocr TEXT NULL,
  tier_titre TEXT NULL,
  PRIMARY KEY (tier_code)
);

CREATE TABLE IF NOT EXISTS transfert_ediliasse (
  tedi_code INT NOT NULL AUTO_INCREMENT,
  tedi_juridique TEXT NULL,
  tedi_rs TEXT NULL,
  tedi_num_voie TEXT NULL,
  tedi_nat_voie TEXT NULL,
  tedi_cplt TEXT NULL,
  tedi_postal TEXT NULL,
  tedi_bureau TEXT NULL,
  tedi_expert TEXT NULL,
  tedi_num_relais TEXT NULL,
  tedi_commune TEXT NULL,
  tedi_tel TEXT NULL,
  tedi_fax TEXT NULL,
  tedi_support TEXT NULL,
  PRIMARY KEY (tedi_code)
);

CREATE TABLE IF NOT EXISTS version (
  ver_num INT NULL DEFAULT 0
);
