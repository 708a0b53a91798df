-- Base D_Compta (une base par dossier), créée ou mise à jour par ce script (MajBaseD_Compta), rejouable :
-- les tables et colonnes que lisent ou écrivent les tableaux de bord iCompte (Logic, AccessDonnees/Lecteurs,
-- Factories/SQL), les éditions de la comptabilité publiée et ACDiCompteMetier (les tables de
-- ContexteD_ComptaICompte qu'il atteint : toutes les colonnes de leur enregistrement BRIDATOEnr*, lues et
-- écrites par la couche BRIDATO.SQL). PARAMETRE porte aussi PAR_SECTION/PAR_ENTREE/PAR_VAL où BRIDATO.SQL lit
-- la version de la base (sans ligne VERSION_BASE : version 0, toutes les colonnes). Les tables des tableaux de
-- bord, livrées d'abord seules, reçoivent leurs autres colonnes par ALTER TABLE ... ADD COLUMN IF NOT EXISTS ;
-- les clés numériques sont en AUTO_INCREMENT (la couche insère la clé 0 et relit l'identifiant créé), les autres
-- colonnes numériques valent 0 par défaut (les éditions les lisent en entiers).

CREATE TABLE IF NOT EXISTS journal (
  jnl_code VARCHAR(4) NOT NULL,
  jnl_lib VARCHAR(30) NULL,
  jnl_nature INT NULL DEFAULT 0,
  jnl_type VARCHAR(1) NULL,
  PRIMARY KEY (jnl_code)
);

CREATE TABLE IF NOT EXISTS compte (
  cpt_code VARCHAR(13) NOT NULL,
  cpt_categ VARCHAR(1) NULL,
  cpt_lib VARCHAR(30) NULL,
  cpt_lettrable VARCHAR(1) NULL,
  cpt_regroup_ec VARCHAR(20) NULL,
  cpt_cpt_col VARCHAR(13) NULL,
  cpt_type_tva VARCHAR(1) NULL,
  PRIMARY KEY (cpt_code)
);

CREATE TABLE IF NOT EXISTS ecriture (
  ecr_code INT NOT NULL,
  ecr_annee SMALLINT NULL DEFAULT 0,
  ecr_mois TINYINT UNSIGNED NULL DEFAULT 0,
  ecr_ref VARCHAR(32) NULL,
  jnl_code VARCHAR(4) NULL,
  ecr_ged VARCHAR(32) NULL,
  PRIMARY KEY (ecr_code)
);

CREATE TABLE IF NOT EXISTS ligne_ecriture (
  le_code INT NOT NULL,
  le_jour TINYINT UNSIGNED NULL DEFAULT 0,
  le_piece VARCHAR(16) NULL,
  le_lib VARCHAR(50) NULL,
  le_deb_piv DOUBLE NULL DEFAULT 0,
  le_cre_piv DOUBLE NULL DEFAULT 0,
  le_let VARCHAR(2) NULL,
  le_anc DATE NULL,
  le_ged VARCHAR(32) NULL,
  le_let_partiel TINYINT(1) NULL DEFAULT 0,
  ecr_code INT NULL DEFAULT 0,
  cpt_code VARCHAR(13) NULL,
  PRIMARY KEY (le_code)
);

CREATE TABLE IF NOT EXISTS histo_ecriture (
  he_code INT NOT NULL,
  he_annee SMALLINT NULL DEFAULT 0,
  he_mois TINYINT UNSIGNED NULL DEFAULT 0,
  jnl_code VARCHAR(4) NULL,
  he_ged VARCHAR(32) NULL,
  PRIMARY KEY (he_code)
);

CREATE TABLE IF NOT EXISTS histo_ligne_ecriture (
  hle_code INT NOT NULL,
  hle_jour TINYINT UNSIGNED NULL DEFAULT 0,
  hle_piece VARCHAR(16) NULL,
  hle_lib VARCHAR(50) NULL,
  hle_deb_piv DOUBLE NULL DEFAULT 0,
  hle_cre_piv DOUBLE NULL DEFAULT 0,
  hle_let VARCHAR(2) NULL,
  hle_ged VARCHAR(32) NULL,
  hle_let_partiel TINYINT(1) NULL DEFAULT 0,
  he_code INT NULL DEFAULT 0,
  cpt_code VARCHAR(13) NULL,
  PRIMARY KEY (hle_code)
);

CREATE TABLE IF NOT EXISTS tiers (
  tier_code INT NOT NULL,
  tier_rs VARCHAR(30) NULL,
  tier_num_voie VARCHAR(4) NULL,
  tier_nat_voie VARCHAR(27) NULL,
  tier_hameau VARCHAR(32) NULL,
  tier_cplt VARCHAR(32) NULL,
  tier_postal VARCHAR(5) NULL,
  tier_bureau VARCHAR(27) NULL,
  tier_tel VARCHAR(20) NULL,
  tier_adr_email VARCHAR(100) NULL,
  cpt_code VARCHAR(13) NULL,
  PRIMARY KEY (tier_code)
);

CREATE TABLE IF NOT EXISTS regroupement (
  reg_code VARCHAR(20) NOT NULL,
  reg_libelle VARCHAR(50) NULL,
  PRIMARY KEY (reg_code)
);

CREATE TABLE IF NOT EXISTS parametre (
  par_code INT NOT NULL,
  par_deb_ex0 DATE NULL,
  par_fin_ex0 DATE NULL,
  par_deb_ex1 DATE NULL,
  par_deb_ex2 DATE NULL,
  par_deb_ex3 DATE NULL,
  par_deb_ex4 DATE NULL,
  par_deb_ex5 DATE NULL,
  par_deb_ex6 DATE NULL,
  par_deb_ex7 DATE NULL,
  par_deb_ex8 DATE NULL,
  par_deb_ex9 DATE NULL,
  par_fin_ex1 DATE NULL,
  par_fin_ex2 DATE NULL,
  par_fin_ex3 DATE NULL,
  par_fin_ex4 DATE NULL,
  par_fin_ex5 DATE NULL,
  par_fin_ex6 DATE NULL,
  par_fin_ex7 DATE NULL,
  par_fin_ex8 DATE NULL,
  par_fin_ex9 DATE NULL,
  par_ed_def DATE NULL,
  par_long_cpt TINYINT UNSIGNED NULL,
  par_arch_histo TINYINT UNSIGNED NULL,
  par_qte TINYINT(1) NULL,
  par_nb_enreg_n INT NULL,
  par_rev_date DATE NULL,
  par_ver_cycle INT NULL,
  par_rech_cpt TINYINT(1) NULL,
  par_info_trans INT NULL,
  par_niv_ana INT NULL,
  par_ana6 TINYINT(1) NULL,
  par_ana7 TINYINT(1) NULL,
  par_gestion_tva TINYINT(1) NULL,
  par_rel_dossier TINYINT(1) NULL,
  par_annexe_tva TINYINT(1) NULL,
  par_ecart_tva DOUBLE NULL,
  par_id_oga_annee INT NULL,
  par_der_ran DATE NULL,
  par_retirer_cts TINYINT(1) NULL,
  par_saisie_enc TINYINT(1) NULL,
  par_cadrer_sur_exo TINYINT(1) NULL,
  par_auto_ventil TINYINT(1) NULL,
  par_choix_saisie INT NULL,
  par_choix_tableau_de_bord TINYINT(1) NULL,
  par_rel_adr TINYINT(1) NULL,
  par_saisie_web INT NULL,
  par_gestion_multi_ht TINYINT(1) NULL,
  par_ana_non_hierarchique TINYINT(1) NULL,
  par_ana12345 TINYINT(1) NULL,
  par_regroup_web TINYINT(1) NULL,
  par_mode_publication_icompte INT NULL,
  par_date_valeur_icompte DATE NULL,
  par_associe_dia TINYINT(1) NULL,
  par_seuil_let DOUBLE NULL,
  par_multi_devise TINYINT(1) NULL,
  par_multi_devise_div TINYINT(1) NULL,
  par_groupe_tva TINYINT(1) NULL,
  par_taille_pied INT NULL,
  par_ran_dup_notes TINYINT(1) NULL,
  par_envoi_email_cli TINYINT(1) NULL,
  par_mail_bridato_banque TINYINT(1) NULL,
  par_da_fm_sdpbg TINYINT(1) NULL,
  par_da_fm_dcf TINYINT(1) NULL,
  par_da_fm_cg TINYINT(1) NULL,
  par_da_fm_arch TINYINT(1) NULL,
  par_da_nc_nc TINYINT(1) NULL,
  par_init_ecr_simu TINYINT(1) NULL,
  par_pasexprim_euro TINYINT(1) NULL,
  par_bridato_banque_let TINYINT(1) NULL,
  par_url_piece TINYINT(1) NULL,
  par_desactive_ocr TINYINT(1) NULL,
  par_cpt_validation TINYINT(1) NULL,
  par_histo_web INT NULL,
  par_coef_deduc DOUBLE NULL,
  par_ran_supp_lien_da TINYINT(1) NULL,
  par_icompta TINYINT(1) NULL,
  par_date_bloc_ent DATE NULL,
  par_adher_scons TINYINT(1) NULL,
  par_let_partiel TINYINT(1) NULL,
  par_mon_ex1 VARCHAR(1) NULL,
  par_mon_ex2 VARCHAR(1) NULL,
  par_mon_ex3 VARCHAR(1) NULL,
  par_mon_ex4 VARCHAR(1) NULL,
  par_mon_ex5 VARCHAR(1) NULL,
  par_mon_ex6 VARCHAR(1) NULL,
  par_mon_ex7 VARCHAR(1) NULL,
  par_mon_ex8 VARCHAR(1) NULL,
  par_mon_ex9 VARCHAR(1) NULL,
  par_dup_int VARCHAR(1) NULL,
  par_raz_lib VARCHAR(1) NULL,
  par_raz_num_cpt VARCHAR(1) NULL,
  par_cpt_ecart_deb VARCHAR(13) NULL,
  par_cpt_ecart_cre VARCHAR(13) NULL,
  par_rev_jnl VARCHAR(4) NULL,
  par_ech VARCHAR(1) NULL,
  par_cerfa_tva VARCHAR(4) NULL,
  par_cerfa_tva_tm VARCHAR(1) NULL,
  par_num_org_edi TEXT NULL,
  mis_code VARCHAR(1) NULL,
  par_contr_jnl VARCHAR(4) NULL,
  par_contr_date VARCHAR(1) NULL,
  par_id_cdi VARCHAR(10) NULL,
  par_id_conseil VARCHAR(10) NULL,
  par_id_oga VARCHAR(10) NULL,
  par_numadh TEXT NULL,
  par_id_rdi VARCHAR(10) NULL,
  par_visa_diff_cab VARCHAR(4) NULL,
  par_rapp_bq VARCHAR(1) NULL,
  par_num_orig_liasse TEXT NULL,
  par_pos_deb_cre VARCHAR(1) NULL,
  par_jnx_bloq TEXT NULL,
  par_fp_texte TEXT NULL,
  par_aff_tab_bord VARCHAR(1) NULL,
  par_act_famille_oga VARCHAR(6) NULL,
  par_act_libre_oga VARCHAR(70) NULL,
  par_ori_aff TEXT NULL,
  par_dos_paie VARCHAR(10) NULL,
  par_cabdos TEXT NULL,
  par_ana_lib_n1 VARCHAR(20) NULL,
  par_ana_lib_n2 VARCHAR(20) NULL,
  par_ana_lib_n3 VARCHAR(20) NULL,
  par_clt_lib VARCHAR(100) NULL,
  par_masque_rum TEXT NULL,
  par_trf_jnl TEXT NULL,
  par_four_lib VARCHAR(100) NULL,
  par_aff_date_edition VARCHAR(1) NULL,
  par_situ_tva VARCHAR(1) NULL,
  par_import_meg TEXT NULL,
  par_saisie VARCHAR(1) NULL,
  par_section VARCHAR(32) NULL,
  par_entree VARCHAR(32) NULL,
  par_val VARCHAR(255) NULL,
  PRIMARY KEY (par_code)
);

ALTER TABLE journal
  ADD COLUMN IF NOT EXISTS jnl_tva DOUBLE NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS jnl_cpt_tva VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_contr_auto VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS jnl_mon VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS jnl_der_mois TINYINT UNSIGNED NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS jnl_der_annee SMALLINT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS jnl_der_piece VARCHAR(16) NULL,
  ADD COLUMN IF NOT EXISTS jnl_ri0 VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_ri1 VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_ri2 VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_ri3 VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_ri4 VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_cf0 VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_cf1 VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_cf2 VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_cf3 VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_cf4 VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_cf5 VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_cf6 VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_cf7 VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_cf8 VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_cf9 VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS jnl_qte VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS jnl_rech_cpt VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS jnl_gestion_tva VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS jnl_raz_lib VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS jnl_raz_num_cpt VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS jnl_dup_int VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS jnl_ech VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS jnl_lib_contr VARCHAR(40) NULL,
  ADD COLUMN IF NOT EXISTS arboged_id INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS arboged_ch VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS jnl_par_saisie TEXT NULL,
  ADD COLUMN IF NOT EXISTS jnl_masq_piece VARCHAR(128) NULL,
  ADD COLUMN IF NOT EXISTS jnl_msq_date VARCHAR(20) NULL,
  ADD COLUMN IF NOT EXISTS jnl_date_bloq DATETIME NULL,
  ADD COLUMN IF NOT EXISTS jnl_icompta TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS jnl_ext TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS jnl_rupt_jour TINYINT(1) NULL DEFAULT 0;

ALTER TABLE compte
  ADD COLUMN IF NOT EXISTS cpt_jnl_centr VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS cpt_qte VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS cpt_nota TEXT NULL,
  ADD COLUMN IF NOT EXISTS cpt_col TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS cpt_act VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS cpt_der_let VARCHAR(2) NULL,
  ADD COLUMN IF NOT EXISTS cpt_niv_rel TINYINT UNSIGNED NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS cpt_calcul TEXT NULL,
  ADD COLUMN IF NOT EXISTS cr_code VARCHAR(16) NULL,
  ADD COLUMN IF NOT EXISTS cpt_compte_ref VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS cpt_intra_comm TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS cpt_ca3 VARCHAR(4) NULL,
  ADD COLUMN IF NOT EXISTS cpt_ca12 VARCHAR(4) NULL,
  ADD COLUMN IF NOT EXISTS tva_code VARCHAR(16) NULL,
  ADD COLUMN IF NOT EXISTS bs_code VARCHAR(16) NULL,
  ADD COLUMN IF NOT EXISTS cpt_note_tiers TEXT NULL,
  ADD COLUMN IF NOT EXISTS cpt_lib1 VARCHAR(80) NULL,
  ADD COLUMN IF NOT EXISTS cpt_lib2 VARCHAR(80) NULL,
  ADD COLUMN IF NOT EXISTS cpt_ecr_type VARCHAR(6) NULL,
  ADD COLUMN IF NOT EXISTS cpt_der_ecr INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS cpt_ht_auto TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS cpt_interdit_saisie TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS cpt_poste_lib VARCHAR(50) NULL,
  ADD COLUMN IF NOT EXISTS cpt_poste_note TEXT NULL,
  ADD COLUMN IF NOT EXISTS cpt_pec_code VARCHAR(10) NULL,
  ADD COLUMN IF NOT EXISTS cpt_assimile VARCHAR(12) NULL,
  ADD COLUMN IF NOT EXISTS cpt_pt_suspens TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS cpt_pt_regle TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS cpt_mon VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS cpt_seuil_rel DOUBLE NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS cpt_nota_np1 TEXT NULL,
  ADD COLUMN IF NOT EXISTS cpt_calcul_np1 TEXT NULL,
  ADD COLUMN IF NOT EXISTS cpt_pt_suspens_np1 TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS cpt_pt_regle_np1 TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS cpt_note_impgl TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS cpt_perm TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS cpt_perm_np1 TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS cpt_note_let TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS cpt_ana VARCHAR(1) NULL;

ALTER TABLE ecriture
  ADD COLUMN IF NOT EXISTS ecr_mon VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS ecr_eic INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ecr_trans DATETIME NULL,
  ADD COLUMN IF NOT EXISTS ecr_ext TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ecr_col_bloque VARCHAR(10) NULL,
  ADD COLUMN IF NOT EXISTS ecr_code_mdb INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ecr_date_import DATETIME NULL,
  ADD COLUMN IF NOT EXISTS ecr_date_sai DATETIME NULL,
  ADD COLUMN IF NOT EXISTS ecr_col_sai VARCHAR(10) NULL,
  ADD COLUMN IF NOT EXISTS ecr_date_val DATETIME NULL,
  ADD COLUMN IF NOT EXISTS ecr_col_val VARCHAR(10) NULL,
  ADD COLUMN IF NOT EXISTS ecr_num_fec INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ecr_icompta DATETIME NULL,
  ADD COLUMN IF NOT EXISTS ecr_url VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS ecr_note TEXT NULL,
  ADD COLUMN IF NOT EXISTS ecr_statut INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ecr_verif_paniere VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS ecr_encours VARCHAR(10) NULL,
  ADD COLUMN IF NOT EXISTS ecr_date_valeur_icompte DATETIME NULL,
  ADD COLUMN IF NOT EXISTS ecr_verif VARCHAR(1) NULL,
  MODIFY ecr_code INT NOT NULL AUTO_INCREMENT;

ALTER TABLE ligne_ecriture
  ADD COLUMN IF NOT EXISTS le_ordre SMALLINT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS le_deb_org DOUBLE NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS le_cre_org DOUBLE NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS le_conv TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS le_letp1 TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS le_rapp DATETIME NULL,
  ADD COLUMN IF NOT EXISTS le_folio INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS le_val TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS le_regl VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS le_bqe_dossier INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS le_bqe_tiers INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS le_ext TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS le_infos_eic VARCHAR(32) NULL,
  ADD COLUMN IF NOT EXISTS le_qte DOUBLE NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS le_unite VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS le_comptage TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS tva_code VARCHAR(16) NULL,
  ADD COLUMN IF NOT EXISTS le_cpt_trf VARCHAR(13) NULL,
  ADD COLUMN IF NOT EXISTS rbq_code INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS le_code_mdb INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS un_code VARCHAR(5) NULL,
  ADD COLUMN IF NOT EXISTS le_date_tva DATETIME NULL,
  ADD COLUMN IF NOT EXISTS le_val_ecr INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS le_url VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS le_note TEXT NULL,
  ADD COLUMN IF NOT EXISTS le_taux DOUBLE NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS le_facture VARCHAR(20) NULL,
  ADD COLUMN IF NOT EXISTS le_qte2 DOUBLE NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS un_code2 VARCHAR(5) NULL,
  MODIFY le_code INT NOT NULL AUTO_INCREMENT;

ALTER TABLE histo_ecriture
  ADD COLUMN IF NOT EXISTS he_mon VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS he_ref VARCHAR(32) NULL,
  ADD COLUMN IF NOT EXISTS he_date_sai DATETIME NULL,
  ADD COLUMN IF NOT EXISTS he_col_sai VARCHAR(10) NULL,
  ADD COLUMN IF NOT EXISTS he_date_val DATETIME NULL,
  ADD COLUMN IF NOT EXISTS he_col_val VARCHAR(10) NULL,
  ADD COLUMN IF NOT EXISTS he_url VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS he_note TEXT NULL,
  ADD COLUMN IF NOT EXISTS he_ext TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS he_num_fec INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS he_statut INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS he_verif_paniere VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS he_verif VARCHAR(1) NULL,
  MODIFY he_code INT NOT NULL AUTO_INCREMENT;

ALTER TABLE histo_ligne_ecriture
  ADD COLUMN IF NOT EXISTS hle_ordre SMALLINT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS hle_deb_org DOUBLE NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS hle_cre_org DOUBLE NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS hle_conv TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS hle_letp1 TINYINT(1) NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS hle_rapp DATETIME NULL,
  ADD COLUMN IF NOT EXISTS hle_qte DOUBLE NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS hle_unite VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS tva_code VARCHAR(16) NULL,
  ADD COLUMN IF NOT EXISTS rbq_code INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS un_code VARCHAR(5) NULL,
  ADD COLUMN IF NOT EXISTS hle_taux DOUBLE NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS hle_url VARCHAR(255) NULL,
  ADD COLUMN IF NOT EXISTS hle_note TEXT NULL,
  ADD COLUMN IF NOT EXISTS hle_regl VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS hle_date_tva DATETIME NULL,
  ADD COLUMN IF NOT EXISTS hle_facture VARCHAR(20) NULL,
  ADD COLUMN IF NOT EXISTS hle_qte2 DOUBLE NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS un_code2 VARCHAR(5) NULL,
  MODIFY hle_code INT NOT NULL AUTO_INCREMENT;

ALTER TABLE tiers
  ADD COLUMN IF NOT EXISTS tier_fax VARCHAR(20) NULL,
  ADD COLUMN IF NOT EXISTS tier_insee VARCHAR(5) NULL,
  ADD COLUMN IF NOT EXISTS tier_siren VARCHAR(9) NULL,
  ADD COLUMN IF NOT EXISTS tier_nic VARCHAR(5) NULL,
  ADD COLUMN IF NOT EXISTS tier_ape VARCHAR(5) NULL,
  ADD COLUMN IF NOT EXISTS tier_cee VARCHAR(17) NULL,
  ADD COLUMN IF NOT EXISTS tier_frp VARCHAR(15) NULL,
  ADD COLUMN IF NOT EXISTS tier_cdi VARCHAR(2) NULL,
  ADD COLUMN IF NOT EXISTS tier_ref VARCHAR(32) NULL,
  ADD COLUMN IF NOT EXISTS tier_regl VARCHAR(1) NULL,
  ADD COLUMN IF NOT EXISTS bqe_code INT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS tier_profession VARCHAR(48) NULL,
  ADD COLUMN IF NOT EXISTS tier_prenom VARCHAR(30) NULL,
  ADD COLUMN IF NOT EXISTS tier_pays VARCHAR(2) NULL,
  ADD COLUMN IF NOT EXISTS tier_zone_ocr VARCHAR(50) NULL,
  ADD COLUMN IF NOT EXISTS tier_titre VARCHAR(30) NULL,
  MODIFY tier_code INT NOT NULL AUTO_INCREMENT;

ALTER TABLE parametre
  MODIFY par_code INT NOT NULL AUTO_INCREMENT;

CREATE TABLE IF NOT EXISTS analytique (
  ana_code INT NOT NULL AUTO_INCREMENT,
  ana_n1 VARCHAR(20) NULL,
  ana_n2 VARCHAR(20) NULL,
  ana_n3 VARCHAR(20) NULL,
  ana_deb_org DOUBLE NULL DEFAULT 0,
  ana_deb_piv DOUBLE NULL DEFAULT 0,
  ana_cre_org DOUBLE NULL DEFAULT 0,
  ana_cre_piv DOUBLE NULL DEFAULT 0,
  le_code INT NULL DEFAULT 0,
  ana_qte DOUBLE NULL DEFAULT 0,
  PRIMARY KEY (ana_code)
);

CREATE TABLE IF NOT EXISTS archivage (
  arc_code INT NOT NULL AUTO_INCREMENT,
  arc_mois TINYINT UNSIGNED NULL DEFAULT 0,
  arc_annee SMALLINT NULL DEFAULT 0,
  arc_deb DOUBLE NULL DEFAULT 0,
  arc_cre DOUBLE NULL DEFAULT 0,
  arc_deb_cum DOUBLE NULL DEFAULT 0,
  arc_cre_cum DOUBLE NULL DEFAULT 0,
  cpt_code VARCHAR(13) NULL,
  PRIMARY KEY (arc_code)
);

CREATE TABLE IF NOT EXISTS archivage_analytique (
  arc_ana_code INT NOT NULL AUTO_INCREMENT,
  arc_ana_mois INT NULL DEFAULT 0,
  arc_ana_annee INT NULL DEFAULT 0,
  arc_ana_deb DOUBLE NULL DEFAULT 0,
  arc_ana_cre DOUBLE NULL DEFAULT 0,
  ana_n1 VARCHAR(20) NULL,
  ana_n2 VARCHAR(20) NULL,
  ana_n3 VARCHAR(20) NULL,
  cpt_code VARCHAR(13) NULL,
  PRIMARY KEY (arc_ana_code)
);

CREATE TABLE IF NOT EXISTS archivage_notes (
  cpt_code VARCHAR(13) NOT NULL,
  an_c1 TEXT NULL,
  an_n1 TEXT NULL,
  an_c2 TEXT NULL,
  an_n2 TEXT NULL,
  an_c3 TEXT NULL,
  an_n3 TEXT NULL,
  an_c4 TEXT NULL,
  an_n4 TEXT NULL,
  an_c5 TEXT NULL,
  an_n5 TEXT NULL,
  an_c6 TEXT NULL,
  an_n6 TEXT NULL,
  an_c7 TEXT NULL,
  an_n7 TEXT NULL,
  an_c8 TEXT NULL,
  an_n8 TEXT NULL,
  an_c9 TEXT NULL,
  an_n9 TEXT NULL,
  PRIMARY KEY (cpt_code)
);

CREATE TABLE IF NOT EXISTS associe (
  ass_code INT NOT NULL AUTO_INCREMENT,
  ass_morale TINYINT(1) NULL DEFAULT 0,
  ass_titre VARCHAR(5) NULL,
  ass_rs VARCHAR(50) NULL,
  ass_prenom VARCHAR(20) NULL,
  ass_nomjf VARCHAR(30) NULL,
  ass_nbpart DOUBLE NULL DEFAULT 0,
  ass_numv INT NULL DEFAULT 0,
  ass_btq VARCHAR(1) NULL,
  ass_natv VARCHAR(26) NULL,
  ass_cplt VARCHAR(32) NULL,
  ass_cp VARCHAR(5) NULL,
  ass_bur VARCHAR(26) NULL,
  ass_pays VARCHAR(3) NULL,
  ass_mail VARCHAR(100) NULL,
  ass_tel VARCHAR(20) NULL,
  ass_fax VARCHAR(20) NULL,
  ass_datn DATETIME NULL,
  ass_depn VARCHAR(2) NULL,
  ass_comn_code VARCHAR(5) NULL,
  ass_comn VARCHAR(26) NULL,
  ass_paysn VARCHAR(3) NULL,
  ass_prof VARCHAR(30) NULL,
  ass_siret VARCHAR(14) NULL,
  ass_rep3165 TINYINT(1) NULL DEFAULT 0,
  ass_pfl TINYINT(1) NULL DEFAULT 0,
  ass_retenu INT NULL DEFAULT 0,
  ass_rettx DOUBLE NULL DEFAULT 0,
  ass_num_cpt VARCHAR(12) NULL,
  ass_num_cpt_icc VARCHAR(12) NULL,
  ass_pfl_icc TINYINT(1) NULL DEFAULT 0,
  ass_retenu_autre INT NULL DEFAULT 0,
  ass_rettx_autre DOUBLE NULL DEFAULT 0,
  ass_numv_fin INT NULL DEFAULT 0,
  ass_natv_fin VARCHAR(26) NULL,
  ass_cplt_fin VARCHAR(32) NULL,
  ass_cp_fin VARCHAR(5) NULL,
  ass_bur_fin VARCHAR(26) NULL,
  ass_pays_fin VARCHAR(3) NULL,
  ass_info_rsi INT NULL DEFAULT 0,
  PRIMARY KEY (ass_code)
);

CREATE TABLE IF NOT EXISTS autre_compte_ht (
  cpt_code VARCHAR(13) NULL,
  ach_cpt_code VARCHAR(13) NULL,
  ach_frequence INT NULL DEFAULT 0,
  ach_ordre INT NULL DEFAULT 0,
  ach_id INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (ach_id)
);

CREATE TABLE IF NOT EXISTS avancement (
  cyc_code VARCHAR(1) NOT NULL,
  cpt_code VARCHAR(13) NULL,
  ava_date_bal INT NULL DEFAULT 0,
  ava_cpt_solde TINYINT(1) NULL DEFAULT 0,
  ava_cpt_rev TINYINT(1) NULL DEFAULT 0,
  ava_cpt_super TINYINT(1) NULL DEFAULT 0,
  ava_avance TINYINT(1) NULL DEFAULT 0,
  ava_gr_quest TINYINT(1) NULL DEFAULT 0,
  ava_lettrage TINYINT(1) NULL DEFAULT 0,
  ava_arreter_date_rev TINYINT(1) NULL DEFAULT 0,
  ava_ged_filtre INT NULL DEFAULT 0,
  ava_totalisation TINYINT(1) NULL DEFAULT 0,
  ava_cpt_non_mouv TINYINT(1) NULL DEFAULT 0,
  ava_masquer_ori TINYINT(1) NULL DEFAULT 0,
  ava_cpt_suspens TINYINT(1) NULL DEFAULT 0,
  ava_cpt_non_mouv_n TINYINT(1) NULL DEFAULT 0,
  ava_cpt_non_mouv_nm1 TINYINT(1) NULL DEFAULT 0,
  ava_cpt_non_mouv_nm2 TINYINT(1) NULL DEFAULT 0,
  ava_collectif VARCHAR(20) NULL,
  ava_comparer_fin_ex TINYINT(1) NULL DEFAULT 0,
  ava_evit_cyc_non_mouv TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (cyc_code)
);

CREATE TABLE IF NOT EXISTS balance (
  cpt_code VARCHAR(13) NOT NULL,
  cpt_categ VARCHAR(1) NULL,
  bal_rev VARCHAR(1) NULL,
  bal_deb_n DOUBLE NULL DEFAULT 0,
  bal_cre_n DOUBLE NULL DEFAULT 0,
  bal_deb_np1 DOUBLE NULL DEFAULT 0,
  bal_cre_np1 DOUBLE NULL DEFAULT 0,
  cyc_code VARCHAR(1) NULL,
  bal_deb_n_rev DOUBLE NULL DEFAULT 0,
  bal_cre_n_rev DOUBLE NULL DEFAULT 0,
  bal_deb_np1_rev DOUBLE NULL DEFAULT 0,
  bal_cre_np1_rev DOUBLE NULL DEFAULT 0,
  col_code_rev VARCHAR(10) NULL,
  col_code_sup VARCHAR(10) NULL,
  bal_rev_np1 VARCHAR(1) NULL,
  col_code_rev_np1 VARCHAR(10) NULL,
  col_code_sup_np1 VARCHAR(10) NULL,
  PRIMARY KEY (cpt_code)
);

CREATE TABLE IF NOT EXISTS banque (
  bqe_code INT NOT NULL AUTO_INCREMENT,
  tier_code INT NULL DEFAULT 0,
  bqe_date_rum DATETIME NULL,
  bqe_date_frst DATETIME NULL,
  bqe_lib VARCHAR(50) NULL,
  bqe_dom VARCHAR(24) NULL,
  bqe_etab VARCHAR(5) NULL,
  bqe_guichet VARCHAR(5) NULL,
  bqe_cpt VARCHAR(11) NULL,
  bqe_regl VARCHAR(1) NULL,
  bqe_num_voie VARCHAR(4) NULL,
  bqe_nat_voie VARCHAR(32) NULL,
  bqe_hameau VARCHAR(32) NULL,
  bqe_cplt VARCHAR(32) NULL,
  bqe_postal VARCHAR(5) NULL,
  bqe_bureau VARCHAR(32) NULL,
  bqe_iban VARCHAR(50) NULL,
  bqe_swift VARCHAR(16) NULL,
  bqe_rum VARCHAR(35) NULL,
  PRIMARY KEY (bqe_code)
);

CREATE TABLE IF NOT EXISTS bi_pts_sensibles (
  reg_code VARCHAR(32) NOT NULL,
  bi_type VARCHAR(1) NULL,
  PRIMARY KEY (reg_code)
);

CREATE TABLE IF NOT EXISTS bordereau (
  bor_code INT NOT NULL AUTO_INCREMENT,
  bor_type VARCHAR(1) NULL,
  bor_date DATETIME NULL,
  bor_piece VARCHAR(16) NULL,
  bor_mon VARCHAR(1) NULL,
  jnl_code VARCHAR(4) NULL,
  bor_select TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (bor_code)
);

CREATE TABLE IF NOT EXISTS bridato_banque_info (
  bridato_bqe_info_code INT NOT NULL AUTO_INCREMENT,
  bridato_code INT NULL DEFAULT 0,
  bridato_li_code INT NULL DEFAULT 0,
  bridato_date DATETIME NULL,
  bridato_releve DOUBLE NULL DEFAULT 0,
  bridato_deb DOUBLE NULL DEFAULT 0,
  bridato_cre DOUBLE NULL DEFAULT 0,
  bridato_lib VARCHAR(50) NULL,
  bridato_libcplt VARCHAR(250) NULL,
  bridato_piece VARCHAR(100) NULL,
  bridato_cpt VARCHAR(13) NULL,
  bridato_note VARCHAR(250) NULL,
  bridato_li_ope VARCHAR(2) NULL,
  bridato_li_ged VARCHAR(32) NULL,
  PRIMARY KEY (bridato_bqe_info_code)
);

CREATE TABLE IF NOT EXISTS bridato_banque_ligne (
  bridato_li_code INT NOT NULL AUTO_INCREMENT,
  bridato_li_lot INT NULL DEFAULT 0,
  bridato_li_ordre INT NULL DEFAULT 0,
  bridato_code INT NULL DEFAULT 0,
  bridato_li_cpt VARCHAR(13) NULL,
  bridato_li_dat DATETIME NULL,
  bridato_li_pie VARCHAR(16) NULL,
  bridato_li_lib VARCHAR(50) NULL,
  bridato_li_deb DOUBLE NULL DEFAULT 0,
  bridato_li_cre DOUBLE NULL DEFAULT 0,
  bridato_li_nat VARCHAR(1) NULL,
  bridato_li_datm DATETIME NULL,
  bridato_li_piem VARCHAR(16) NULL,
  bridato_li_libm VARCHAR(50) NULL,
  bridato_li_debm DOUBLE NULL DEFAULT 0,
  bridato_li_crem DOUBLE NULL DEFAULT 0,
  bridato_li_natm VARCHAR(1) NULL,
  bridato_li_libcpt VARCHAR(250) NULL,
  bridato_li_cper_code INT NULL DEFAULT 0,
  bridato_li_ope VARCHAR(2) NULL,
  bridato_li_regl VARCHAR(1) NULL,
  bridato_li_note VARCHAR(250) NULL,
  le_code INT NULL DEFAULT 0,
  PRIMARY KEY (bridato_li_code)
);

CREATE TABLE IF NOT EXISTS bridato_banque_param (
  bridato_param_code INT NOT NULL AUTO_INCREMENT,
  bridato_param_lib VARCHAR(50) NULL,
  bridato_param_mt DOUBLE NULL DEFAULT 0,
  bridato_param_dr VARCHAR(1) NULL,
  bridato_param_cpt VARCHAR(13) NULL,
  bridato_param_jour_min INT NULL DEFAULT 0,
  bridato_param_jour_max INT NULL DEFAULT 0,
  bridato_param_tolerance DOUBLE NULL DEFAULT 0,
  bridato_param_lib_ecr VARCHAR(50) NULL,
  bridato_code_ope VARCHAR(2) NULL,
  bridato_param_reg_code INT NULL DEFAULT 0,
  bridato_param_reg_param VARCHAR(255) NULL,
  bridato_param_jnl VARCHAR(4) NULL,
  PRIMARY KEY (bridato_param_code)
);

CREATE TABLE IF NOT EXISTS bridato_banque_releve (
  bridato_bqr_code INT NOT NULL AUTO_INCREMENT,
  bridato_code INT NULL DEFAULT 0,
  bqr_etab VARCHAR(5) NULL,
  bqr_guichet VARCHAR(5) NULL,
  bqr_cpt VARCHAR(11) NULL,
  bqr_rib VARCHAR(2) NULL,
  bqr_iban VARCHAR(27) NULL,
  bqr_swift VARCHAR(11) NULL,
  bqr_lib VARCHAR(24) NULL,
  PRIMARY KEY (bridato_bqr_code)
);

CREATE TABLE IF NOT EXISTS bridato_banque_ventile (
  bridato_bqe_ven_code INT NOT NULL AUTO_INCREMENT,
  bridato_code INT NULL DEFAULT 0,
  bridato_li_code INT NULL DEFAULT 0,
  bridato_lib VARCHAR(50) NULL,
  bridato_date DATETIME NULL,
  bridato_libcplt VARCHAR(250) NULL,
  bridato_releve DOUBLE NULL DEFAULT 0,
  bridato_piece VARCHAR(8) NULL,
  bridato_cpt VARCHAR(13) NULL,
  bridato_note VARCHAR(45) NULL,
  bridato_deb DOUBLE NULL DEFAULT 0,
  bridato_cre DOUBLE NULL DEFAULT 0,
  bridato_li_ged VARCHAR(32) NULL,
  PRIMARY KEY (bridato_bqe_ven_code)
);

CREATE TABLE IF NOT EXISTS budget (
  bu_code INT NOT NULL AUTO_INCREMENT,
  bs_code VARCHAR(16) NULL,
  bu_annee INT NULL DEFAULT 0,
  bu_mois INT NULL DEFAULT 0,
  bu_mt DOUBLE NULL DEFAULT 0,
  bu_cpt VARCHAR(13) NULL,
  PRIMARY KEY (bu_code)
);

CREATE TABLE IF NOT EXISTS budget_repartition (
  br_code VARCHAR(16) NOT NULL,
  br_lib VARCHAR(40) NULL,
  br_01 DOUBLE NULL DEFAULT 0,
  br_02 DOUBLE NULL DEFAULT 0,
  br_03 DOUBLE NULL DEFAULT 0,
  br_04 DOUBLE NULL DEFAULT 0,
  br_05 DOUBLE NULL DEFAULT 0,
  br_06 DOUBLE NULL DEFAULT 0,
  br_07 DOUBLE NULL DEFAULT 0,
  br_08 DOUBLE NULL DEFAULT 0,
  br_09 DOUBLE NULL DEFAULT 0,
  br_10 DOUBLE NULL DEFAULT 0,
  br_11 DOUBLE NULL DEFAULT 0,
  br_12 DOUBLE NULL DEFAULT 0,
  PRIMARY KEY (br_code)
);

CREATE TABLE IF NOT EXISTS budget_section (
  bs_code VARCHAR(16) NOT NULL,
  bs_lib VARCHAR(40) NULL,
  br_code VARCHAR(16) NULL,
  bs_invers TINYINT(1) NULL DEFAULT 0,
  bs_detail TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (bs_code)
);

CREATE TABLE IF NOT EXISTS cerfa_tva (
  ct_code INT NOT NULL AUTO_INCREMENT,
  ct_annee INT NULL DEFAULT 0,
  ct_mois INT NULL DEFAULT 0,
  ct_edite TINYINT(1) NULL DEFAULT 0,
  ct_transmis TINYINT(1) NULL DEFAULT 0,
  ct_compta TINYINT(1) NULL DEFAULT 0,
  ct_cum_ca_ht DOUBLE NULL DEFAULT 0,
  ct_cum_ca_tva DOUBLE NULL DEFAULT 0,
  ct_deja_decl_ht DOUBLE NULL DEFAULT 0,
  ct_deja_decl_tva DOUBLE NULL DEFAULT 0,
  ct_cum_ca_ht_enc DOUBLE NULL DEFAULT 0,
  ct_cum_ca_tva_enc DOUBLE NULL DEFAULT 0,
  ct_cum_ca_ht_enc_saisie DOUBLE NULL DEFAULT 0,
  ct_cum_ca_tva_enc_saisie DOUBLE NULL DEFAULT 0,
  ct_saisie_enc VARCHAR(1) NULL,
  ct_remb VARCHAR(1) NULL,
  ct_daa_id INT NULL DEFAULT 0,
  ct_acompte TINYINT(1) NULL DEFAULT 0,
  ct_groupe TINYINT(1) NULL DEFAULT 0,
  ct_dos_reg VARCHAR(3) NULL,
  ct_cum_f_ht DOUBLE NULL DEFAULT 0,
  ct_cum_f_tva DOUBLE NULL DEFAULT 0,
  ct_deja_decl_ht_dec DOUBLE NULL DEFAULT 0,
  ct_deja_decl_tva_dec DOUBLE NULL DEFAULT 0,
  ct_cum_f_ht_dec DOUBLE NULL DEFAULT 0,
  ct_cum_f_tva_dec DOUBLE NULL DEFAULT 0,
  ct_cum_f_ht_dec_saisie DOUBLE NULL DEFAULT 0,
  ct_cum_f_tva_dec_saisie DOUBLE NULL DEFAULT 0,
  ct_saisie_dec VARCHAR(1) NULL,
  PRIMARY KEY (ct_code)
);

CREATE TABLE IF NOT EXISTS cle_repartition (
  cr_code VARCHAR(16) NOT NULL,
  cr_lib VARCHAR(64) NULL,
  cr_auto TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (cr_code)
);

CREATE TABLE IF NOT EXISTS clt_mt_force (
  cmf_cpt VARCHAR(13) NOT NULL,
  cmf_montant DOUBLE NULL DEFAULT 0,
  cmf_bqe_dos INT NULL DEFAULT 0,
  cmf_bqe_tier INT NULL DEFAULT 0,
  cmf_regl VARCHAR(1) NULL,
  PRIMARY KEY (cmf_cpt)
);

CREATE TABLE IF NOT EXISTS clt_mt_force_echeance (
  mfe_code INT NOT NULL AUTO_INCREMENT,
  mfe_date DATETIME NULL,
  mfe_montant DOUBLE NULL DEFAULT 0,
  mfe_val TINYINT(1) NULL DEFAULT 0,
  mfe_val_ecr INT NULL DEFAULT 0,
  mfe_cpt VARCHAR(13) NULL,
  PRIMARY KEY (mfe_code)
);

CREATE TABLE IF NOT EXISTS commentaire_rapp (
  cr_date_rev DATETIME NULL,
  cr_code_fct VARCHAR(10) NULL,
  cr_commentaire TEXT NULL
);

CREATE TABLE IF NOT EXISTS compte_reciproque (
  cr_code INT NOT NULL AUTO_INCREMENT,
  cr_lot INT NULL DEFAULT 0,
  cr_dos VARCHAR(10) NULL,
  cr_cpt VARCHAR(13) NULL,
  cr_dos_para VARCHAR(10) NULL,
  cr_cpt_para VARCHAR(13) NULL,
  cr_rupt TINYINT(1) NULL DEFAULT 0,
  cr_commentaire TEXT NULL,
  PRIMARY KEY (cr_code)
);

CREATE TABLE IF NOT EXISTS compte_tiers (
  cpt_code VARCHAR(100) NULL,
  tiers_code INT NULL DEFAULT 0,
  tiers_commun TINYINT(1) NULL DEFAULT 0,
  cpt_tiers_defaut TINYINT(1) NULL DEFAULT 0,
  cpt_tiers_id INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (cpt_tiers_id)
);

CREATE TABLE IF NOT EXISTS corresp_modeles_cycles (
  daa_id_modele INT NULL DEFAULT 0,
  daa_id_document INT NULL DEFAULT 0,
  cyc_code VARCHAR(1) NOT NULL,
  nom_origine VARCHAR(255) NULL,
  PRIMARY KEY (cyc_code)
);

CREATE TABLE IF NOT EXISTS destinataire_note (
  dn_code VARCHAR(16) NOT NULL,
  dn_n TEXT NULL,
  dn_nm1 TEXT NULL,
  dn_nm2 TEXT NULL,
  dn_nm3 TEXT NULL,
  dn_nm4 TEXT NULL,
  dn_nm5 TEXT NULL,
  dn_nm6 TEXT NULL,
  dn_nm7 TEXT NULL,
  dn_nm8 TEXT NULL,
  dn_nm9 TEXT NULL,
  dn_np1 TEXT NULL,
  PRIMARY KEY (dn_code)
);

CREATE TABLE IF NOT EXISTS detail_cr_pointage (
  det_code INT NOT NULL AUTO_INCREMENT,
  cr_code INT NULL DEFAULT 0,
  le_point INT NULL DEFAULT 0,
  le_para_point INT NULL DEFAULT 0,
  hle_para_point INT NULL DEFAULT 0,
  PRIMARY KEY (det_code)
);

CREATE TABLE IF NOT EXISTS detail_soc_membre (
  dsm_code INT NOT NULL AUTO_INCREMENT,
  lsm_code INT NULL DEFAULT 0,
  reg_code VARCHAR(32) NULL,
  dsm_libelle VARCHAR(128) NULL,
  dsm_valeur DOUBLE NULL DEFAULT 0,
  PRIMARY KEY (dsm_code)
);

CREATE TABLE IF NOT EXISTS dividende (
  div_code INT NOT NULL AUTO_INCREMENT,
  div_nbpart DOUBLE NULL DEFAULT 0,
  div_montant DOUBLE NULL DEFAULT 0,
  div_decision DATETIME NULL,
  div_paiement DATETIME NULL,
  div_prvt_sociaux DOUBLE NULL DEFAULT 0,
  div_commentaire TEXT NULL,
  div_2561 DATETIME NULL,
  div_paiement_icc DATETIME NULL,
  div_assiette_is DOUBLE NULL DEFAULT 0,
  div_noncompris_is DOUBLE NULL DEFAULT 0,
  div_is_du DOUBLE NULL DEFAULT 0,
  div_compris_is DOUBLE NULL DEFAULT 0,
  PRIMARY KEY (div_code)
);

CREATE TABLE IF NOT EXISTS document_compte (
  dcpt_code INT NULL DEFAULT 0,
  cpt_code VARCHAR(13) NULL,
  daa_id INT NULL DEFAULT 0,
  arboged_ch VARCHAR(255) NULL,
  dcpt_lib VARCHAR(200) NULL,
  dcpt_date DATETIME NULL,
  doc_inclus_da TINYINT(1) NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS document_cycle (
  doc_code INT NOT NULL AUTO_INCREMENT,
  doc_chemin VARCHAR(255) NULL,
  cyc_code VARCHAR(1) NULL,
  daa_id INT NULL DEFAULT 0,
  arboged_ch VARCHAR(255) NULL,
  doc_modele_ged TINYINT(1) NULL DEFAULT 0,
  doc_inclus_da TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (doc_code)
);

CREATE TABLE IF NOT EXISTS dus_tva (
  dut_code INT NOT NULL AUTO_INCREMENT,
  dut_operation VARCHAR(2) NULL,
  dut_creance DOUBLE NULL DEFAULT 0,
  dut_creance_dout DOUBLE NULL DEFAULT 0,
  dut_effet_a_rec DOUBLE NULL DEFAULT 0,
  dut_esc_non_ech DOUBLE NULL DEFAULT 0,
  dut_avance_clt DOUBLE NULL DEFAULT 0,
  dut_autres DOUBLE NULL DEFAULT 0,
  dut_report_ex TINYINT(1) NULL DEFAULT 0,
  ct_code INT NULL DEFAULT 0,
  tva_code VARCHAR(16) NULL,
  dut_date_taux DATETIME NULL,
  PRIMARY KEY (dut_code)
);

CREATE TABLE IF NOT EXISTS echeance (
  ech_code INT NOT NULL AUTO_INCREMENT,
  ech_date DATETIME NULL,
  ech_montant DOUBLE NULL DEFAULT 0,
  ech_val TINYINT(1) NULL DEFAULT 0,
  ech_bqe_dossier INT NULL DEFAULT 0,
  ech_bqe_tiers INT NULL DEFAULT 0,
  ech_regl VARCHAR(1) NULL,
  le_code INT NULL DEFAULT 0,
  ech_code_mdb INT NULL DEFAULT 0,
  ech_val_ecr INT NULL DEFAULT 0,
  PRIMARY KEY (ech_code)
);

CREATE TABLE IF NOT EXISTS ecriture_type (
  et_code VARCHAR(6) NOT NULL,
  et_lib VARCHAR(30) NULL,
  et_masque_saisie TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (et_code)
);

CREATE TABLE IF NOT EXISTS enc_tva (
  enc_code INT NULL DEFAULT 0,
  enc_operation VARCHAR(2) NULL,
  tva_code VARCHAR(16) NULL,
  enc_taux_tva DOUBLE NULL DEFAULT 0,
  enc_report_ex TINYINT(1) NULL DEFAULT 0,
  ct_code INT NULL DEFAULT 0,
  enc_mt_ttc DOUBLE NULL DEFAULT 0,
  enc_mt_ttc_calc DOUBLE NULL DEFAULT 0,
  enc_date_taux DATETIME NULL
);

CREATE TABLE IF NOT EXISTS extra_comptable (
  ec_code VARCHAR(32) NULL,
  ec_mois TINYINT UNSIGNED NULL DEFAULT 0,
  ec_lib VARCHAR(255) NULL,
  ec_reprise TINYINT(1) NULL DEFAULT 0,
  ec_v0 DOUBLE NULL DEFAULT 0,
  ec_v1 DOUBLE NULL DEFAULT 0,
  ec_v2 DOUBLE NULL DEFAULT 0,
  ec_v3 DOUBLE NULL DEFAULT 0,
  ec_v4 DOUBLE NULL DEFAULT 0,
  ec_v5 DOUBLE NULL DEFAULT 0,
  ec_v6 DOUBLE NULL DEFAULT 0,
  ec_v7 DOUBLE NULL DEFAULT 0,
  ec_v8 DOUBLE NULL DEFAULT 0,
  ec_v9 DOUBLE NULL DEFAULT 0,
  ec_v10 DOUBLE NULL DEFAULT 0,
  ec_id INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (ec_id)
);

CREATE TABLE IF NOT EXISTS fonction (
  fonc_code VARCHAR(10) NOT NULL,
  fonc_lib VARCHAR(10) NULL,
  PRIMARY KEY (fonc_code)
);

CREATE TABLE IF NOT EXISTS histo_analytique (
  hana_code INT NOT NULL AUTO_INCREMENT,
  hana_n1 VARCHAR(20) NULL,
  hana_n2 VARCHAR(20) NULL,
  hana_n3 VARCHAR(20) NULL,
  hana_deb_org DOUBLE NULL DEFAULT 0,
  hana_deb_piv DOUBLE NULL DEFAULT 0,
  hana_cre_org DOUBLE NULL DEFAULT 0,
  hana_cre_piv DOUBLE NULL DEFAULT 0,
  hle_code INT NULL DEFAULT 0,
  hana_qte DOUBLE NULL DEFAULT 0,
  PRIMARY KEY (hana_code)
);

CREATE TABLE IF NOT EXISTS infos_fenetre (
  if_code INT NOT NULL AUTO_INCREMENT,
  if_fenetre VARCHAR(16) NULL,
  if_info VARCHAR(255) NULL,
  if_info_sup TEXT NULL,
  PRIMARY KEY (if_code)
);

CREATE TABLE IF NOT EXISTS infos_modele (
  im_code INT NOT NULL AUTO_INCREMENT,
  mod_code INT NULL DEFAULT 0,
  im_info VARCHAR(255) NULL,
  PRIMARY KEY (im_code)
);

CREATE TABLE IF NOT EXISTS interface (
  int_code VARCHAR(32) NOT NULL,
  int_lib VARCHAR(128) NULL,
  int_cpt_c_deb VARCHAR(13) NULL,
  int_cpt_c_fin VARCHAR(13) NULL,
  int_cpt_f_deb VARCHAR(13) NULL,
  int_cpt_f_fin VARCHAR(13) NULL,
  int_radical TINYINT(1) NULL DEFAULT 0,
  int_type_sep VARCHAR(1) NULL,
  int_format_win TINYINT(1) NULL DEFAULT 0,
  int_raz_fichiers TINYINT(1) NULL DEFAULT 0,
  int_cent TINYINT(1) NULL DEFAULT 0,
  ib_code INT NULL DEFAULT 0,
  ie_code INT NULL DEFAULT 0,
  int_suppr_zero TINYINT(1) NULL DEFAULT 0,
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
  ib_dc_n_val VARCHAR(8) NULL,
  ib_deb_nm1_pos INT NULL DEFAULT 0,
  ib_deb_nm1_lg INT NULL DEFAULT 0,
  ib_cre_nm1_pos INT NULL DEFAULT 0,
  ib_cre_nm1_lg INT NULL DEFAULT 0,
  ib_dc_nm1_pos INT NULL DEFAULT 0,
  ib_dc_nm1_lg INT NULL DEFAULT 0,
  ib_dc_nm1_val VARCHAR(8) NULL,
  ib_deb_nm2_pos INT NULL DEFAULT 0,
  ib_deb_nm2_lg INT NULL DEFAULT 0,
  ib_cre_nm2_pos INT NULL DEFAULT 0,
  ib_cre_nm2_lg INT NULL DEFAULT 0,
  ib_dc_nm2_pos INT NULL DEFAULT 0,
  ib_dc_nm2_lg INT NULL DEFAULT 0,
  ib_dc_nm2_val VARCHAR(8) NULL,
  ib_deb_np1_pos INT NULL DEFAULT 0,
  ib_deb_np1_lg INT NULL DEFAULT 0,
  ib_cre_np1_pos INT NULL DEFAULT 0,
  ib_cre_np1_lg INT NULL DEFAULT 0,
  ib_dc_np1_pos INT NULL DEFAULT 0,
  ib_dc_np1_lg INT NULL DEFAULT 0,
  ib_dc_np1_val VARCHAR(8) NULL,
  ib_entete INT NULL DEFAULT 0,
  ib_car_ignore VARCHAR(5) NULL,
  ib_date_import DATETIME NULL,
  ib_sep_txt VARCHAR(1) NULL,
  PRIMARY KEY (ib_code)
);

CREATE TABLE IF NOT EXISTS interface_ecriture (
  ie_code INT NOT NULL AUTO_INCREMENT,
  ie_nom VARCHAR(45) NULL,
  ie_jnl_pos INT NULL DEFAULT 0,
  ie_cpt_pos INT NULL DEFAULT 0,
  ie_annee_pos INT NULL DEFAULT 0,
  ie_mois_pos INT NULL DEFAULT 0,
  ie_jour_pos INT NULL DEFAULT 0,
  ie_deb_pos INT NULL DEFAULT 0,
  ie_cre_pos INT NULL DEFAULT 0,
  ie_annee_ech_pos INT NULL DEFAULT 0,
  ie_mois_ech_pos INT NULL DEFAULT 0,
  ie_jour_ech_pos INT NULL DEFAULT 0,
  ie_piece_pos INT NULL DEFAULT 0,
  ie_libelle_pos INT NULL DEFAULT 0,
  ie_intitule_pos INT NULL DEFAULT 0,
  ie_tiers_pos INT NULL DEFAULT 0,
  ie_car_ignore INT NULL DEFAULT 0,
  ie_entete INT NULL DEFAULT 0,
  ie_format_date VARCHAR(10) NULL,
  ie_dc_val VARCHAR(1) NULL,
  ie_dc_pos INT NULL DEFAULT 0,
  PRIMARY KEY (ie_code)
);

CREATE TABLE IF NOT EXISTS lettre (
  let_code INT NOT NULL AUTO_INCREMENT,
  let_txt_haut TEXT NULL,
  let_txt_bas TEXT NULL,
  let_lib VARCHAR(30) NULL,
  let_txt_mail TEXT NULL,
  PRIMARY KEY (let_code)
);

CREATE TABLE IF NOT EXISTS libelle_abrege (
  lib_abr_code INT NULL DEFAULT 0,
  lib_abr_0 VARCHAR(10) NULL,
  lib_abr_1 VARCHAR(10) NULL,
  lib_abr_2 VARCHAR(10) NULL,
  lib_abr_3 VARCHAR(10) NULL,
  lib_abr_4 VARCHAR(10) NULL,
  lib_abr_5 VARCHAR(10) NULL,
  lib_abr_6 VARCHAR(10) NULL,
  lib_abr_7 VARCHAR(10) NULL,
  lib_abr_8 VARCHAR(10) NULL,
  lib_abr_9 VARCHAR(10) NULL
);

CREATE TABLE IF NOT EXISTS ligne_bordereau (
  lb_code INT NOT NULL AUTO_INCREMENT,
  lb_tireur VARCHAR(20) NULL,
  lb_payeur VARCHAR(20) NULL,
  lb_piece VARCHAR(16) NULL,
  lb_montant DOUBLE NULL DEFAULT 0,
  bor_code INT NULL DEFAULT 0,
  cpt_code VARCHAR(13) NULL,
  lb_le_code TEXT NULL,
  PRIMARY KEY (lb_code)
);

CREATE TABLE IF NOT EXISTS ligne_cerfa_tva (
  lct_code INT NOT NULL AUTO_INCREMENT,
  lct_ref VARCHAR(32) NULL,
  lct_ht DOUBLE NULL DEFAULT 0,
  lct_tva DOUBLE NULL DEFAULT 0,
  lct_texte VARCHAR(128) NULL,
  ct_code INT NULL DEFAULT 0,
  PRIMARY KEY (lct_code)
);

CREATE TABLE IF NOT EXISTS ligne_dividende (
  ld_code INT NOT NULL AUTO_INCREMENT,
  div_code INT NULL DEFAULT 0,
  ass_code INT NULL DEFAULT 0,
  ld_mt_saisi DOUBLE NULL DEFAULT 0,
  ld_mt_rsi DOUBLE NULL DEFAULT 0,
  ld_prlv_cpt_courant DOUBLE NULL DEFAULT 0,
  ld_mt_zero TINYINT(1) NULL DEFAULT 0,
  ld_mt_icc_saisi DOUBLE NULL DEFAULT 0,
  ld_mt_icc DOUBLE NULL DEFAULT 0,
  ld_icc_zero TINYINT(1) NULL DEFAULT 0,
  ld_nbpart DOUBLE NULL DEFAULT 0,
  ld_mt_rsi_saisi DOUBLE NULL DEFAULT 0,
  ld_rsi_zero TINYINT(1) NULL DEFAULT 0,
  ass_info_rsi INT NULL DEFAULT 0,
  ld_err_calc_rsi TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (ld_code)
);

CREATE TABLE IF NOT EXISTS ligne_repartition (
  lr_code INT NOT NULL AUTO_INCREMENT,
  lr_n1 VARCHAR(20) NULL,
  lr_n2 VARCHAR(20) NULL,
  lr_n3 VARCHAR(20) NULL,
  lr_repartition DOUBLE NULL DEFAULT 0,
  lr_ordre INT NULL DEFAULT 0,
  cr_code VARCHAR(16) NULL,
  PRIMARY KEY (lr_code)
);

CREATE TABLE IF NOT EXISTS ligne_tva_encaissement (
  lte_code INT NOT NULL AUTO_INCREMENT,
  lte_op VARCHAR(2) NULL,
  lte_mt DOUBLE NULL DEFAULT 0,
  le_code INT NULL DEFAULT 0,
  tva_code VARCHAR(16) NULL,
  lte_date_taux DATETIME NULL,
  PRIMARY KEY (lte_code)
);

CREATE TABLE IF NOT EXISTS ligne_type (
  lt_code INT NOT NULL AUTO_INCREMENT,
  lt_lib VARCHAR(30) NULL,
  lt_ordre INT NULL DEFAULT 0,
  lt_cpt VARCHAR(13) NULL,
  lt_col VARCHAR(1) NULL,
  lt_formule TEXT NULL,
  et_code VARCHAR(6) NULL,
  lt_tva_code VARCHAR(16) NULL,
  lt_tva_montant DOUBLE NULL DEFAULT 0,
  lt_qte DOUBLE NULL DEFAULT 0,
  lt_unite VARCHAR(1) NULL,
  lt_montant VARCHAR(255) NULL,
  PRIMARY KEY (lt_code)
);

CREATE TABLE IF NOT EXISTS liste_societe_membre (
  lsm_code INT NOT NULL AUTO_INCREMENT,
  dos_code VARCHAR(10) NULL,
  dos_siren VARCHAR(9) NULL,
  dos_nic VARCHAR(5) NULL,
  dos_rs VARCHAR(30) NULL,
  sta_code VARCHAR(10) NULL,
  lsm_num_voie VARCHAR(4) NULL,
  lsm_nat_voie VARCHAR(27) NULL,
  lsm_hameau VARCHAR(32) NULL,
  lsm_cplt VARCHAR(32) NULL,
  lsm_cplt_siege VARCHAR(32) NULL,
  lsm_postal VARCHAR(5) NULL,
  lsm_bureau VARCHAR(27) NULL,
  lsm_pays VARCHAR(3) NULL,
  lsm_num_voie_siege VARCHAR(4) NULL,
  lsm_nat_voie_siege VARCHAR(27) NULL,
  lsm_hameau_siege VARCHAR(32) NULL,
  lsm_postal_siege VARCHAR(5) NULL,
  lsm_bureau_siege VARCHAR(27) NULL,
  lsm_pays_siege VARCHAR(3) NULL,
  lsm_tx_det_dir_2029b DOUBLE NULL DEFAULT 0,
  lsm_tx_det_ind_2029b DOUBLE NULL DEFAULT 0,
  lsm_credit_impot_2058cg DOUBLE NULL DEFAULT 0,
  lsm_red_impot_2058cg DOUBLE NULL DEFAULT 0,
  lsm_autres_credits_2058cg DOUBLE NULL DEFAULT 0,
  lsm_avoirs_fiscaux_2058cg DOUBLE NULL DEFAULT 0,
  lsm_creances_cedees_2058cg DOUBLE NULL DEFAULT 0,
  lsm_creances_utilisees_2058cg DOUBLE NULL DEFAULT 0,
  lsm_immo_allouees_ant_2058sg DOUBLE NULL DEFAULT 0,
  lsm_immo_recues_ant_2058sg DOUBLE NULL DEFAULT 0,
  lsm_sub_crea_ded_ant_2058sg DOUBLE NULL DEFAULT 0,
  lsm_sub_crea_non_ded_ant_2058sg DOUBLE NULL DEFAULT 0,
  lsm_sub_crea_recus_ant_2058sg DOUBLE NULL DEFAULT 0,
  lsm_immo_allouees_2058sg DOUBLE NULL DEFAULT 0,
  lsm_immo_recues_2058sg DOUBLE NULL DEFAULT 0,
  lsm_sub_crea_ded_2058sg DOUBLE NULL DEFAULT 0,
  lsm_sub_crea_non_ded_2058sg DOUBLE NULL DEFAULT 0,
  lsm_sub_crea_recus_2058sg DOUBLE NULL DEFAULT 0,
  lsm_benefice_2058ts DOUBLE NULL DEFAULT 0,
  lsm_deficit_2058ts DOUBLE NULL DEFAULT 0,
  lsm_pm_values_2058ts DOUBLE NULL DEFAULT 0,
  lsm_cessee_membre TINYINT(1) NULL DEFAULT 0,
  lsm_credit_impot_pv_2058cg DOUBLE NULL DEFAULT 0,
  lsm_credit_impot_fam_2058cg DOUBLE NULL DEFAULT 0,
  lsm_credit_impot_app_2058cg DOUBLE NULL DEFAULT 0,
  lsm_autres_credits_nat_2058cg VARCHAR(32) NULL,
  lsm_form_juridique VARCHAR(5) NULL,
  lsm_tri VARCHAR(1) NULL,
  lsm_prem_ex TINYINT(1) NULL DEFAULT 0,
  lsm_ventil1_2058cg DOUBLE NULL DEFAULT 0,
  lsm_ventil2_2058cg DOUBLE NULL DEFAULT 0,
  lsm_ventil3_2058cg DOUBLE NULL DEFAULT 0,
  lsm_due_n DOUBLE NULL DEFAULT 0,
  lsm_imputable_nm1 DOUBLE NULL DEFAULT 0,
  lsm_imputable_nm2 DOUBLE NULL DEFAULT 0,
  lsm_imputable_nm3 DOUBLE NULL DEFAULT 0,
  lsm_deduit_is_nm1 DOUBLE NULL DEFAULT 0,
  lsm_deduit_is_nm2 DOUBLE NULL DEFAULT 0,
  lsm_deduit_is_nm3 DOUBLE NULL DEFAULT 0,
  lsm_pm_values_0_8_2058ts DOUBLE NULL DEFAULT 0,
  lsm_deb_ex DATETIME NULL,
  lsm_fin_ex DATETIME NULL,
  lsm_pm_values_165_2058ts DOUBLE NULL DEFAULT 0,
  lsm_pm_values_autres_165_2058ts DOUBLE NULL DEFAULT 0,
  lsm_ca_2058rg DOUBLE NULL DEFAULT 0,
  tmp_lsm_soc_inter_2029b TINYINT(1) NULL DEFAULT 0,
  tmp_lsm_soc_inter_2029bbis TINYINT(1) NULL DEFAULT 0,
  lsm_cessee_membre_np1 TINYINT(1) NULL DEFAULT 0,
  lsm_prem_ex_np1 TINYINT(1) NULL DEFAULT 0,
  lsm_tx_det_dir_2029bbis DOUBLE NULL DEFAULT 0,
  lsm_tx_det_ind_2029bbis DOUBLE NULL DEFAULT 0,
  lsm_date_sortie_2058ifa DATETIME NULL,
  lsm_col1_2902 DOUBLE NULL DEFAULT 0,
  lsm_col2_2902 DOUBLE NULL DEFAULT 0,
  lsm_col3_2902 DOUBLE NULL DEFAULT 0,
  lsm_col4_2902 DOUBLE NULL DEFAULT 0,
  lsm_col5_2902 DOUBLE NULL DEFAULT 0,
  lsm_credit_impot_compet_emploi DOUBLE NULL DEFAULT 0,
  lsm_2029b_infos_soc INT NULL DEFAULT 0,
  lsm_2029bbis_infos_soc INT NULL DEFAULT 0,
  lsm_imp_etr_2029bbis DOUBLE NULL DEFAULT 0,
  lsm_raz_2257 TINYINT(1) NULL DEFAULT 0,
  lsm_raz_2258 TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (lsm_code)
);

CREATE TABLE IF NOT EXISTS locaux (
  loc_invariant VARCHAR(70) NOT NULL,
  loc_reference VARCHAR(70) NULL,
  loc_occupation VARCHAR(1) NULL,
  loc_parking TINYINT(1) NULL DEFAULT 0,
  loc_soussol TINYINT(1) NULL DEFAULT 0,
  loc_adr1 VARCHAR(35) NULL,
  loc_adr2 VARCHAR(35) NULL,
  loc_descr_lot TEXT NULL,
  loc_siren VARCHAR(9) NULL,
  loc_nom_denom VARCHAR(35) NULL,
  loc_prenom_suite VARCHAR(35) NULL,
  loc_titre_fj VARCHAR(9) NULL,
  loc_trf_edi TINYINT(1) NULL DEFAULT 0,
  loc_mode_occup VARCHAR(80) NULL,
  loc_montant_loyer DOUBLE NULL DEFAULT 0,
  loc_date_fin_occup DATETIME NULL,
  ocfi_rof VARCHAR(13) NULL,
  ocfi_activite VARCHAR(30) NULL,
  ocfi_adr_numvoie VARCHAR(35) NULL,
  ocfi_adr_compl VARCHAR(35) NULL,
  ocfi_adr_cp VARCHAR(17) NULL,
  ocfi_adr_ville VARCHAR(35) NULL,
  loc_surf_princ DOUBLE NULL DEFAULT 0,
  loc_surf_sec_couv DOUBLE NULL DEFAULT 0,
  loc_surf_sec_non_couv DOUBLE NULL DEFAULT 0,
  loc_surf_park_couv DOUBLE NULL DEFAULT 0,
  loc_surf_park_non_couv DOUBLE NULL DEFAULT 0,
  loc_categ_devise VARCHAR(4) NULL,
  loc_cadastral_depart VARCHAR(4) NULL,
  loc_cadastral_commune VARCHAR(3) NULL,
  loc_cadastral_prefixe_sec VARCHAR(3) NULL,
  loc_cadastral_sec VARCHAR(2) NULL,
  loc_cadastral_num_plan VARCHAR(4) NULL,
  PRIMARY KEY (loc_invariant)
);

CREATE TABLE IF NOT EXISTS modele (
  mod_code INT NOT NULL AUTO_INCREMENT,
  mod_lib VARCHAR(128) NULL,
  mod_der TINYINT(1) NULL DEFAULT 0,
  mod_defaut TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (mod_code)
);

CREATE TABLE IF NOT EXISTS note_controle_bal (
  ncb_code VARCHAR(32) NOT NULL,
  ncb_note TEXT NULL,
  ncb_visa TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (ncb_code)
);

CREATE TABLE IF NOT EXISTS notes_cycle (
  cyc_code VARCHAR(100) NOT NULL,
  note_cycle_n TEXT NULL,
  note_cycle_n1 TEXT NULL,
  note_cycle_n2 TEXT NULL,
  note_cycle_n3 TEXT NULL,
  note_cycle_n4 TEXT NULL,
  note_cycle_n5 TEXT NULL,
  note_cycle_n6 TEXT NULL,
  note_cycle_n7 TEXT NULL,
  note_cycle_n8 TEXT NULL,
  note_cycle_n9 TEXT NULL,
  note_cycle_np1 TEXT NULL,
  PRIMARY KEY (cyc_code)
);

CREATE TABLE IF NOT EXISTS param_edition_da (
  ped_code INT NOT NULL AUTO_INCREMENT,
  ped_ordre INT NULL DEFAULT 0,
  ped_inclus TINYINT(1) NULL DEFAULT 0,
  cyc_code VARCHAR(1) NULL,
  ped_nom VARCHAR(128) NULL,
  ped_options VARCHAR(255) NULL,
  PRIMARY KEY (ped_code)
);

CREATE TABLE IF NOT EXISTS param_feuille_saisie (
  pfs_code INT NOT NULL AUTO_INCREMENT,
  cpt_code VARCHAR(13) NULL,
  pfs_titre VARCHAR(30) NULL,
  pfs_ordre INT NULL DEFAULT 0,
  pfs_type TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (pfs_code)
);

CREATE TABLE IF NOT EXISTS param_import (
  pim_id INT NOT NULL AUTO_INCREMENT,
  pim_cle VARCHAR(30) NULL,
  pim_valeur VARCHAR(30) NULL,
  pim_date_import DATETIME NULL,
  lim_code_ihm INT NULL DEFAULT 0,
  PRIMARY KEY (pim_id)
);

CREATE TABLE IF NOT EXISTS rcm_cerfa (
  rcm_valeur DOUBLE NULL DEFAULT 0,
  rcm_code VARCHAR(32) NOT NULL,
  rcm_texte VARCHAR(128) NULL,
  PRIMARY KEY (rcm_code)
);

CREATE TABLE IF NOT EXISTS reco_tiers (
  reco_code INT NOT NULL AUTO_INCREMENT,
  reco_taux DOUBLE NULL DEFAULT 0,
  reco_left DOUBLE NULL DEFAULT 0,
  reco_right DOUBLE NULL DEFAULT 0,
  reco_top DOUBLE NULL DEFAULT 0,
  reco_bottom DOUBLE NULL DEFAULT 0,
  tier_code INT NULL DEFAULT 0,
  reco_type VARCHAR(10) NULL,
  PRIMARY KEY (reco_code)
);

CREATE TABLE IF NOT EXISTS regul_tva (
  rgt_code INT NOT NULL AUTO_INCREMENT,
  rgt_operation VARCHAR(2) NULL,
  rgt_lib VARCHAR(64) NULL,
  rgt_montant DOUBLE NULL DEFAULT 0,
  rgt_report_ex TINYINT(1) NULL DEFAULT 0,
  tva_code VARCHAR(16) NULL,
  ct_code INT NULL DEFAULT 0,
  rgt_type VARCHAR(4) NULL,
  rgt_ttc DOUBLE NULL DEFAULT 0,
  rgt_date_taux DATETIME NULL,
  PRIMARY KEY (rgt_code)
);

CREATE TABLE IF NOT EXISTS releve_bq (
  rbq_code INT NOT NULL AUTO_INCREMENT,
  jnl_cpt_code VARCHAR(13) NULL,
  rbq_date DATETIME NULL,
  rbq_solde DOUBLE NULL DEFAULT 0,
  rbq_encours TINYINT(1) NULL DEFAULT 0,
  daa_id INT NULL DEFAULT 0,
  doc_inclus_da TINYINT(1) NULL DEFAULT 0,
  PRIMARY KEY (rbq_code)
);

CREATE TABLE IF NOT EXISTS rof (
  rof_typ VARCHAR(13) NOT NULL,
  rof_valeur VARCHAR(13) NULL,
  PRIMARY KEY (rof_typ)
);

CREATE TABLE IF NOT EXISTS saisie_ht (
  sh_code INT NOT NULL AUTO_INCREMENT,
  sh_mt_calc DOUBLE NULL DEFAULT 0,
  sh_mt_saisie DOUBLE NULL DEFAULT 0,
  lct_code INT NULL DEFAULT 0,
  sh_mt_anterieur DOUBLE NULL DEFAULT 0,
  sh_mt_compta DOUBLE NULL DEFAULT 0,
  sh_mt_regul DOUBLE NULL DEFAULT 0,
  sh_date_taux DATETIME NULL,
  sh_taux DOUBLE NULL DEFAULT 0,
  tva_code VARCHAR(16) NULL,
  sh_ref_repart VARCHAR(100) NULL,
  PRIMARY KEY (sh_code)
);

CREATE TABLE IF NOT EXISTS sauveinfos (
  si_code INT NOT NULL AUTO_INCREMENT,
  si_champs VARCHAR(64) NULL,
  si_infos VARCHAR(128) NULL,
  PRIMARY KEY (si_code)
);

CREATE TABLE IF NOT EXISTS section_ana (
  sec_code INT NOT NULL AUTO_INCREMENT,
  sec_n1 VARCHAR(20) NULL,
  sec_n2 VARCHAR(20) NULL,
  sec_n3 VARCHAR(20) NULL,
  sec_lib VARCHAR(64) NULL,
  PRIMARY KEY (sec_code)
);

CREATE TABLE IF NOT EXISTS section_ana_rev (
  secr_code INT NOT NULL AUTO_INCREMENT,
  secr_n1 VARCHAR(20) NULL,
  secr_n2 VARCHAR(20) NULL,
  secr_n3 VARCHAR(20) NULL,
  secr_coll VARCHAR(10) NULL,
  secr_superv VARCHAR(10) NULL,
  PRIMARY KEY (secr_code)
);

CREATE TABLE IF NOT EXISTS semaphore (
  se_code VARCHAR(30) NOT NULL,
  se_val VARCHAR(10) NULL,
  PRIMARY KEY (se_code)
);

CREATE TABLE IF NOT EXISTS synchro_enreg (
  se_code INT NOT NULL AUTO_INCREMENT,
  se_fonc_code VARCHAR(4) NULL,
  se_base VARCHAR(32) NULL,
  se_requete TEXT NULL,
  se_commentaire TEXT NULL,
  PRIMARY KEY (se_code)
);

CREATE TABLE IF NOT EXISTS tache (
  ta_code INT NOT NULL AUTO_INCREMENT,
  ta_date_creation DATETIME NULL,
  ta_sujet VARCHAR(64) NULL,
  ta_note TEXT NULL,
  ta_termine TINYINT(1) NULL DEFAULT 0,
  ta_avancement INT NULL DEFAULT 0,
  ta_categorie VARCHAR(16) NULL,
  ecr_code INT NULL DEFAULT 0,
  bridato_code INT NULL DEFAULT 0,
  PRIMARY KEY (ta_code)
);

CREATE TABLE IF NOT EXISTS tva (
  tva_date_validite DATETIME NULL,
  tva_taux DOUBLE NULL DEFAULT 0,
  tva_id INT NOT NULL AUTO_INCREMENT,
  tva_code VARCHAR(16) NULL,
  tva_lib VARCHAR(32) NULL,
  tva_ca3_ded VARCHAR(4) NULL,
  tva_ca12_ded VARCHAR(4) NULL,
  tva_ca3_col VARCHAR(4) NULL,
  tva_ca12_col VARCHAR(4) NULL,
  tva_cpt_deductible VARCHAR(13) NULL,
  tva_cpt_collectee VARCHAR(13) NULL,
  tva_col_ogbic03 VARCHAR(32) NULL,
  PRIMARY KEY (tva_id)
);

CREATE TABLE IF NOT EXISTS unite (
  un_dec INT NULL DEFAULT 0,
  un_minqte DOUBLE NULL DEFAULT 0,
  un_maxqte DOUBLE NULL DEFAULT 0,
  un_minprixuni DOUBLE NULL DEFAULT 0,
  un_maxprixuni DOUBLE NULL DEFAULT 0,
  un_code VARCHAR(5) NOT NULL,
  un_lib VARCHAR(50) NULL,
  PRIMARY KEY (un_code)
);

CREATE TABLE IF NOT EXISTS unite_compte (
  uc_num_qte INT NULL DEFAULT 0,
  uc_id INT NOT NULL AUTO_INCREMENT,
  cpt_code VARCHAR(13) NULL,
  un_code VARCHAR(5) NULL,
  PRIMARY KEY (uc_id)
);

CREATE TABLE IF NOT EXISTS usufruitier (
  usu_code INT NOT NULL AUTO_INCREMENT,
  usu_code_nupro INT NULL DEFAULT 0,
  ass_code INT NULL DEFAULT 0,
  usu_titre VARCHAR(5) NULL,
  usu_nom VARCHAR(30) NULL,
  usu_prenom VARCHAR(20) NULL,
  usu_siret VARCHAR(14) NULL,
  usu_comn_code VARCHAR(5) NULL,
  usu_comn VARCHAR(26) NULL,
  usu_paysn VARCHAR(3) NULL,
  usu_num_deb INT NULL DEFAULT 0,
  usu_adresse_deb VARCHAR(26) NULL,
  usu_cplt_deb VARCHAR(32) NULL,
  usu_cp_deb VARCHAR(5) NULL,
  usu_ville_deb VARCHAR(26) NULL,
  usu_pays_deb VARCHAR(3) NULL,
  usu_num_fin INT NULL DEFAULT 0,
  usu_adresse_fin VARCHAR(26) NULL,
  usu_cplt_fin VARCHAR(32) NULL,
  usu_cp_fin VARCHAR(5) NULL,
  usu_ville_fin VARCHAR(26) NULL,
  usu_pays_fin VARCHAR(3) NULL,
  usu_nbpart DOUBLE NULL DEFAULT 0,
  usu_datn DATETIME NULL,
  usu_morale TINYINT(1) NULL DEFAULT 0,
  usu_nomjf VARCHAR(30) NULL,
  usu_depn VARCHAR(2) NULL,
  PRIMARY KEY (usu_code)
);

CREATE TABLE IF NOT EXISTS version_d_compta (
  ver_num INT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS wuser_droit (
  wuserdrt_id INT NOT NULL AUTO_INCREMENT,
  wuser_id BIGINT NULL DEFAULT 0,
  wuserdrt_code VARCHAR(20) NULL,
  wuserdrt_i_type INT NULL DEFAULT 0,
  PRIMARY KEY (wuserdrt_id)
);

-- Paramètres du dossier lus par la comptabilité de 016 (BRIDATOMetierComptabilite, ParametreCompta,
-- dont les propriétés portent les noms des colonnes en majuscules)
CREATE TABLE IF NOT EXISTS parametre_compta (
  PAR_CODE INT NOT NULL AUTO_INCREMENT,
  PAR_DEB_EX1 DATETIME NULL, PAR_DEB_EX2 DATETIME NULL, PAR_DEB_EX3 DATETIME NULL, PAR_DEB_EX4 DATETIME NULL, PAR_DEB_EX5 DATETIME NULL,
  PAR_DEB_EX6 DATETIME NULL, PAR_DEB_EX7 DATETIME NULL, PAR_DEB_EX8 DATETIME NULL, PAR_DEB_EX9 DATETIME NULL,
  PAR_FIN_EX1 DATETIME NULL, PAR_FIN_EX2 DATETIME NULL, PAR_FIN_EX3 DATETIME NULL, PAR_FIN_EX4 DATETIME NULL, PAR_FIN_EX5 DATETIME NULL,
  PAR_FIN_EX6 DATETIME NULL, PAR_FIN_EX7 DATETIME NULL, PAR_FIN_EX8 DATETIME NULL, PAR_FIN_EX9 DATETIME NULL,
  PAR_NUM_FACT VARCHAR(20) NULL,
  PAR_GESTION_MULTI_HT TINYINT(1) NULL DEFAULT 0,
  PAR_NIV_ANA INT NULL DEFAULT 0,
  PAR_CABDOS VARCHAR(10) NULL,
  PAR_ECH VARCHAR(1) NULL,
  PAR_QTE TINYINT(1) NULL DEFAULT 0,
  PAR_LONG_CPT INT NULL DEFAULT 0,
  PAR_ANA_NON_HIERARCHIQUE TINYINT(1) NULL DEFAULT 0,
  PAR_ANA6 TINYINT(1) NULL DEFAULT 0,
  PAR_ANA7 TINYINT(1) NULL DEFAULT 0,
  PAR_ANA12345 TINYINT(1) NULL DEFAULT 0,
  PAR_LET_PARTIEL VARCHAR(1) NULL,
  PAR_CONTR_DATE VARCHAR(1) NULL,
  PAR_UTIL_NPC TINYINT(1) NULL DEFAULT 0,
  PAR_MULTI_DEVISE TINYINT(1) NULL DEFAULT 0,
  PAR_MULTI_DEVISE_DIV TINYINT(1) NULL DEFAULT 0,
  PAR_GESTION_BAP_BAE TINYINT(1) NULL DEFAULT 0,
  PAR_SEUIL_VALIDATEURS_BAP_BAE INT NULL DEFAULT 1,
  PAR_REV_DATE DATETIME NULL,
  PAR_ED_DEF VARCHAR(20) NULL,
  PRIMARY KEY (PAR_CODE)
);

-- Statuts des factures sur la plateforme agréée (suivi des factures de 016)
CREATE TABLE IF NOT EXISTS statut_pa (
  SP_CODE INT NOT NULL AUTO_INCREMENT,
  ECR_CODE INT NULL DEFAULT 0,
  SP_STATUT INT NULL DEFAULT 0,
  SP_DATE DATETIME NULL,
  SP_DOC_PIC VARCHAR(40) NULL,
  SP_DAA_ID INT NULL DEFAULT 0,
  SP_COMMENTAIRE TEXT NULL,
  SP_MOTIF_REJET TEXT NULL,
  PRIMARY KEY (SP_CODE)
);
