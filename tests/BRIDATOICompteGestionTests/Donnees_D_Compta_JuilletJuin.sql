-- Dossier d'essai à exercice décalé : N du 01/07/2023 au 30/06/2024, N-1 du 01/07/2022 au 30/06/2023 (historique).
INSERT INTO parametre (par_code, par_deb_ex0, par_fin_ex0, par_deb_ex1, par_fin_ex1, par_mode_publication_icompte, par_ech, par_regroup_web)
VALUES (1, '2023-07-01', '2024-06-30', '2022-07-01', '2023-06-30', 0, 'C', 0);

INSERT INTO journal (jnl_code, jnl_lib, jnl_nature, jnl_type) VALUES
('AN', 'A nouveaux', 0, ''), ('VT', 'Ventes', 1, 'V'), ('AC', 'Achats', 1, 'A'), ('BQ', 'Banque', 1, 'B');

INSERT INTO compte (cpt_code, cpt_categ, cpt_lib, cpt_lettrable, cpt_regroup_ec) VALUES
('101000', 'G', 'Capital', 'N', ''), ('512000', 'G', 'Banque', 'N', ''), ('607000', 'G', 'Achats marchandises', 'N', ''),
('626000', 'G', 'Frais postaux', 'N', ''), ('706000', 'G', 'Prestations de services', 'N', ''),
('CDUPONT', 'C', 'DUPONT SARL', 'O', ''), ('FACME', 'F', 'ACME FOURNITURES', 'O', '');

INSERT INTO ecriture (ecr_code, ecr_annee, ecr_mois, ecr_ref, jnl_code, ecr_ged) VALUES
(1, 2023, 7, '', 'AN', ''), (2, 2023, 8, '', 'BQ', ''), (3, 2023, 10, '', 'AC', ''), (4, 2023, 12, '', 'BQ', ''),
(5, 2024, 2, '', 'BQ', ''), (6, 2024, 5, '', 'BQ', ''), (7, 2024, 6, '', 'BQ', '');

INSERT INTO ligne_ecriture (le_code, ecr_code, le_jour, cpt_code, le_deb_piv, le_cre_piv, le_lib, le_piece, le_let) VALUES
(1, 1, 1, '512000', 1000, 0, 'Report banque', '', ''),
(2, 1, 1, 'FACME', 0, 200, 'Report fournisseur', '', ''),
(3, 1, 1, '101000', 0, 800, 'Report capital', '', ''),
(4, 2, 10, '512000', 500, 0, 'Reglement DUPONT', '', ''),
(5, 2, 10, 'CDUPONT', 0, 500, 'Reglement DUPONT', '', ''),
(6, 3, 5, '607000', 600, 0, 'Fact ACME 70', 'A70', ''),
(7, 3, 5, 'FACME', 0, 600, 'Fact ACME 70', 'A70', ''),
(8, 4, 20, '626000', 200, 0, 'Timbres', '', ''),
(9, 4, 20, '512000', 0, 200, 'Timbres', '', ''),
(10, 5, 20, 'FACME', 300, 0, 'Reglement ACME', '', ''),
(11, 5, 20, '512000', 0, 300, 'Reglement ACME', '', ''),
(12, 6, 15, '512000', 400, 0, 'Encaissement', '', ''),
(13, 6, 15, '706000', 0, 400, 'Encaissement', '', ''),
(14, 7, 28, '512000', 100, 0, 'Encaissement', '', ''),
(15, 7, 28, '706000', 0, 100, 'Encaissement', '', '');

-- N-1 du fournisseur : une seule facture, en mars 2023 (mois de janvier à juin de N-1).
INSERT INTO histo_ecriture (he_code, he_annee, he_mois, jnl_code, he_ged) VALUES (1, 2023, 3, 'AC', '');

INSERT INTO histo_ligne_ecriture (hle_code, he_code, hle_jour, cpt_code, hle_deb_piv, hle_cre_piv, hle_lib, hle_piece, hle_let) VALUES
(1, 1, 10, '607000', 250, 0, 'Fact ACME 40', 'A40', ''),
(2, 1, 10, 'FACME', 0, 250, 'Fact ACME 40', 'A40', '');
