-- Dossier d'essai : exercice N 2024, N-1 2023 (historique), N+1 2025.
INSERT INTO parametre (par_code, par_deb_ex0, par_fin_ex0, par_deb_ex1, par_fin_ex1, par_mode_publication_icompte, par_ech, par_regroup_web)
VALUES (1, '2024-01-01', '2024-12-31', '2023-01-01', '2023-12-31', 0, 'C', 0);

INSERT INTO journal (jnl_code, jnl_lib, jnl_nature, jnl_type) VALUES
('AN', 'A nouveaux', 0, ''), ('VT', 'Ventes', 1, 'V'), ('AC', 'Achats', 1, 'A'), ('BQ', 'Banque', 1, 'B');

INSERT INTO compte (cpt_code, cpt_categ, cpt_lib, cpt_lettrable, cpt_regroup_ec) VALUES
('101000', 'G', 'Capital', 'N', ''), ('445660', 'G', 'TVA deductible', 'N', ''), ('445710', 'G', 'TVA collectee', 'N', ''),
('512000', 'G', 'Banque', 'N', ''), ('512100', 'G', 'Banque 2', 'N', ''), ('530000', 'G', 'Caisse', 'N', ''),
('601000', 'G', 'Achats matieres', 'N', ''), ('607000', 'G', 'Achats marchandises', 'N', ''), ('626000', 'G', 'Frais postaux', 'N', ''),
('706000', 'G', 'Prestations de services', 'N', ''), ('707000', 'G', 'Ventes de marchandises', 'N', ''),
('CDUPONT', 'C', 'DUPONT SARL', 'O', ''), ('CMARTIN', 'C', 'MARTIN SAS', 'O', ''), ('FACME', 'F', 'ACME FOURNITURES', 'O', '');

INSERT INTO tiers (tier_code, tier_rs, tier_num_voie, tier_nat_voie, tier_hameau, tier_cplt, tier_postal, tier_bureau, tier_tel, tier_adr_email, cpt_code)
VALUES (1, 'DUPONT SARL', '12', 'rue des Lilas', '', 'Bat A', '75001', 'PARIS', '0102030405', 'contact@dupont.fr', 'CDUPONT');

INSERT INTO ecriture (ecr_code, ecr_annee, ecr_mois, ecr_ref, jnl_code, ecr_ged) VALUES
(1, 2024, 1, '', 'AN', ''), (2, 2024, 3, '', 'VT', ''), (3, 2024, 6, '', 'VT', ''), (4, 2024, 4, '', 'AC', ''),
(5, 2024, 5, '', 'BQ', ''), (6, 2024, 7, '', 'BQ', ''), (7, 2024, 12, '', 'BQ', ''), (8, 2024, 8, 'SIMU_REP', 'AC', ''),
(9, 2024, 9, '', 'AC', ''), (10, 2025, 2, '', 'VT', ''), (11, 2025, 3, '', 'BQ', ''), (12, 2024, 10, '', 'BQ', ''),
(13, 2024, 11, '', 'BQ', '');

INSERT INTO ligne_ecriture (le_code, ecr_code, le_jour, cpt_code, le_deb_piv, le_cre_piv, le_lib, le_piece, le_let) VALUES
(1, 1, 1, '512000', 1000, 0, 'Report banque', '', ''),
(2, 1, 1, 'CDUPONT', 500, 0, '31/12/2023 Report fact 12', '', ''),
(3, 1, 1, 'FACME', 0, 300, 'Report fournisseur', '', ''),
(4, 1, 1, '101000', 0, 1200, 'Report capital', '', ''),
(5, 2, 15, 'CDUPONT', 1200, 0, 'Facture 101', 'F101', 'AA'),
(6, 2, 15, '706000', 0, 1000, 'Facture 101', 'F101', ''),
(7, 2, 15, '445710', 0, 200, 'Facture 101', 'F101', ''),
(8, 3, 10, 'CMARTIN', 600, 0, 'Facture 102', 'F102', ''),
(9, 3, 10, '707000', 0, 500, 'Facture 102', 'F102', ''),
(10, 3, 10, '445710', 0, 100, 'Facture 102', 'F102', ''),
(11, 4, 5, '607000', 800, 0, 'Fact ACME 55', 'A55', ''),
(12, 4, 5, '445660', 160, 0, 'Fact ACME 55', 'A55', ''),
(13, 4, 5, 'FACME', 0, 960, 'Fact ACME 55', 'A55', ''),
(14, 5, 20, '626000', 50, 0, 'Timbres', '', ''),
(15, 5, 20, '512000', 0, 50, 'Timbres', '', ''),
(16, 6, 1, '512000', 1200, 0, 'Reglement DUPONT', '', ''),
(17, 6, 1, 'CDUPONT', 0, 1200, 'Reglement DUPONT', '', 'AA'),
(18, 7, 31, 'FACME', 400, 0, 'Acompte ACME', '', ''),
(19, 7, 31, '512000', 0, 400, 'Acompte ACME', '', ''),
(20, 8, 1, '601000', 999, 0, 'Simulation', '', ''),
(21, 8, 1, '512000', 0, 999, 'Simulation', '', ''),
(22, 9, 12, '601000', 300, 0, 'Fact ACME 60', 'A60', ''),
(23, 9, 12, 'FACME', 0, 300, 'Fact ACME 60', 'A60', ''),
(24, 10, 10, 'CDUPONT', 240, 0, 'Facture 201', 'F201', ''),
(25, 10, 10, '706000', 0, 200, 'Facture 201', 'F201', ''),
(26, 10, 10, '445710', 0, 40, 'Facture 201', 'F201', ''),
(27, 11, 5, '626000', 30, 0, 'Timbres', '', ''),
(28, 11, 5, '512000', 0, 30, 'Timbres', '', ''),
(29, 12, 1, '530000', 80, 0, 'Vente comptoir', '', ''),
(30, 12, 1, '707000', 0, 80, 'Vente comptoir', '', ''),
(31, 13, 15, 'FACME', 250, 0, 'Virement ACME', '', ''),
(32, 13, 15, '512100', 0, 250, 'Virement ACME', '', '');

INSERT INTO histo_ecriture (he_code, he_annee, he_mois, jnl_code, he_ged) VALUES
(1, 2023, 5, 'VT', ''), (2, 2023, 6, 'AC', ''), (3, 2023, 11, 'BQ', '');

INSERT INTO histo_ligne_ecriture (hle_code, he_code, hle_jour, cpt_code, hle_deb_piv, hle_cre_piv, hle_lib, hle_piece, hle_let) VALUES
(1, 1, 10, 'CDUPONT', 500, 0, 'Facture 12', 'F12', ''),
(2, 1, 10, '706000', 0, 500, 'Facture 12', 'F12', ''),
(3, 2, 15, '607000', 400, 0, 'Fact ACME 40', 'A40', ''),
(4, 2, 15, 'FACME', 0, 400, 'Fact ACME 40', 'A40', ''),
(5, 3, 30, '512000', 300, 0, 'Reglement DUPONT', '', ''),
(6, 3, 30, 'CDUPONT', 0, 300, 'Reglement DUPONT', '', '');
