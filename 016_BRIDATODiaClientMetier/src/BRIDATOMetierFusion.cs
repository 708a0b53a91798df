/*
 * Replaces @TABLE.RUBRIQUE@ tags in a text with values taken from business records. Setter
 * methods, and the constructor working from the current connection, register records under table
 * names in a shared dictionary. fusionne then scans the text, builds a Tag for each candidate and
 * asks getValeur for its value. A tag can chain several tables separated by dots; recupEnr
 * resolves such a path one step at a time through the link rubriques declared in
 * initialiseTableFusionnables, and caches each record it finds. EXPEDITEUR, DESTINATAIRE and
 * IIXVINEX tags are answered from the sender, the recipient and portal services, and image
 * rubriques are exported to temporary files and written as img elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using BRIDATO.Log;
using BRIDATO.Util;
using BRIDATO.SQL;
using BRIDATO.DiaClient.Metier.DiaClient.Modeles.Email;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Dossier.InfoPlus.Enum;
using BRIDATO.DiaClient.Gestion.PA.Enum;
using System.Text.RegularExpressions;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;

namespace BRIDATO.DiaClient.Metier
{
    public class BRIDATOMetierFusion : BRIDATOMetierDia
    {
        #region Constantes
        private const char _CRITERE_ARRET = '@';
        /// <summary>
        /// A tag is kept only when its closing '@' is fewer than this many characters after the
        /// opening one, so the text between them is at most 254 characters; an unmatched '@' can
        /// only pair with another '@' closer than that.
        /// </summary>
        private const Int32 _TAILLE_TAG_MAXI = 256;

        // Prefixe des tag représentant les 3 types de balise entête, pied de page d'un courrier et de cadre 
        private const String _ENTETE = "ET";
        private const String _PIEDPAGE = "PP";
        private const String _CADRE = "CDR";
        #endregion

        #region Variables privées
        /// <summary>
        /// Records that tags can read, keyed by table name or, for chained tags, by the tab-joined
        /// table path; a key can map to null when a lookup found nothing.
        /// </summary>
        private Dictionary<String, BRIDATOEnr> tablesPositiones;
        /// <summary>
        /// Every table name a tag may use, with the type and link rubrique needed to load it;
        /// filled once by the constructor.
        /// </summary>
        private Dictionary<String, tablefusionnable> tablesFusionnables;
        private BRIDATOEnrCollab collab = null;
        private BRIDATOEnrAdresse adresse = null;
        private BRIDATOEnrCorresp corresp = null;
        private BRIDATOEnrExercice exercice = null;
        /// <summary>
        /// Reads the extra-info fields of the current dossier; used by CHPPARAM_ADRESSE tags and by
        /// tables whose key comes from such a field.
        /// </summary>
        private BRIDATOTableChpparam_adresse chpparam;
        /// <summary>
        /// Read only by PA tags and null until setAdressePdp is called; while null, the PA date
        /// tags become empty strings.
        /// </summary>
        private BRIDATOEnrAdresse_pdp adressePdp;
        /// <summary>
        /// Sender and recipient as given to setExpediteur and setDestinataire; getValeur reads them
        /// for EXPEDITEUR, DESTINATAIRE and IIXVINEX tags.
        /// </summary>
        private Object Expediteur;
        private Object Destinataire;
        #endregion

        #region Initialisation des variables
        /// <summary>
        /// Set by either setEvenement overload, each of which wraps its own kind of event record in
        /// the same type; while null, EVENEMENT tags with a known rubrique throw inside getValeur
        /// and fusionne removes them.
        /// </summary>
        private EvenementPaie EvenementPaie { get; set; }
        public void setUtilisateur(BRIDATO.DiaClient.Gestion.BRIDATOEnrWebuser_isuite utilisateur)
        {
            // Registers the web user so that WEBUSER_ISUITE tags can read its rubriques.
            setTable("WEBUSER_ISUITE", utilisateur);
        }
        public void setEvenement(BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrEvenements evenement)
        {
            this.EvenementPaie = new EvenementPaie(evenement);
        }
        public void setEvenement(BRIDATO.iPaie.Gestion.BRIDATOEnrEvenements evenement)
        {
            this.EvenementPaie = new EvenementPaie(evenement);
        }
        public void setCabinet(BRIDATOEnrSociete societe)
        {
            setTable("SOCIETE", societe);
        }
        public void setAdresse(BRIDATOEnrAdresse adresse)
        {
            // A null record is ignored, so the previous dossier and its tables stay registered.
            if (adresse == null) return;
            this.adresse = adresse;
            // When the correspondent links are not loaded, the dossier is reloaded by id; that
            // overload loads the links and calls back here with the new record.
            if (this.adresse.adr_corresp == null)
            {
                setAdresse(this.adresse.idId);
                return;
            }
            // setExercice needs this.adresse, which is already assigned above. A null current
            // exercice leaves any EXERCICE_ENCOURS record registered earlier in place.
            BRIDATOMetierDossier mtdossier = new BRIDATOMetierDossier(cnxDia);
            exercice = mtdossier.RecupererExerciceCourant(adresse.idId);
            if (exercice != null) setExercice(exercice);
            // ADRESSE tags, and chained tags that start from ADRESSE, read from this record.
            setTable("ADRESSE", this.adresse);
            setTable("SOCIETE", this.adresse.oSociete);

            // Correspondant
            var corresp = adresse.getCorresps(BRIDATOEnumTypeCorrespondant.MonCorresp).FirstOrDefault();
            // This local shadows the corresp field, which stays unchanged. Only the first link of
            // each correspondent type is used, and a type with no link keeps whatever record an
            // earlier dossier registered under its key.
            if (corresp != null) setTable("MON_CORRESP", corresp.oCorresp);

            corresp = adresse.getCorresps(BRIDATOEnumTypeCorrespondant.Responsable).FirstOrDefault();
            if (corresp != null) setTable("CORRESP_N1", corresp.oCorresp);

            corresp = adresse.getCorresps(BRIDATOEnumTypeCorrespondant.Regulier).FirstOrDefault();
            if (corresp != null) setTable("CORRESP_N2", corresp.oCorresp);

            corresp = adresse.getCorresps(BRIDATOEnumTypeCorrespondant.Niveau3).FirstOrDefault();
            if (corresp != null) setTable("CORRESP_N3", corresp.oCorresp);
        }
        public void setAdresse(long adrid)
        {
            BRIDATOMetierDossier mtdossier = new BRIDATOMetierDossier(cnxDia);
            // A null result stores null in the adresse field; the call below then returns at once,
            // and the tables registered earlier stay in place.
            adresse = mtdossier.getDossier(adrid, true);
            // getDossier ne charge pas les liens aux correspondants : sans eux, setAdresse
            // rechargerait le dossier sans fin.
            if (adresse != null) new BRIDATOTableAdr_cor(cnxDia).RecupererCorrespondantsAdresses(new[] { adresse });
            setAdresse(adresse);
        }

        public void setAdressePdp(BRIDATOEnrAdresse_pdp enrAdressePdp)
        {
            // Stored as given, null included.
            adressePdp = enrAdressePdp;
        }
        public void setCollaborateur(BRIDATOEnrCollab collab)
        {
            // A null collaborator is ignored and the previous COLLAB record stays registered.
            if (collab == null) return;
            this.collab = collab;
            this.setTable("COLLAB", this.collab);
        }

        public void setCorrespondant(BRIDATOEnrCorresp corresp)
        {
            if (corresp == null) return;
            this.corresp = corresp;
            setTable("CORRESP", corresp);
        }

        public void setCollaborateur(String colcode)
        {
            BRIDATOMetierCollab mtcollab = new BRIDATOMetierCollab(cnxDia);
            // If the lookup returns null, setCollaborateur ignores it.
            setCollaborateur(mtcollab.RecupererCollaborateur(colcode, true));
        }

        public void setExercice(String exocode)
        {
            if (adresse == null) throw new BRIDATOException("Il faut definir un dossier.");
            BRIDATOMetierDossier mtdossier = new BRIDATOMetierDossier(cnxDia);
            // The comparison ignores case through ToUpper. When no exercice matches, null is
            // registered under EXERCICE_ENCOURS, and its tags are then replaced by an empty
            // string.
            setExercice(mtdossier.getExercicesDossier(adresse.idId).Where(T => T.sCode.ToUpper() == exocode.ToUpper()).FirstOrDefault());
        }
        public void setExercice(BRIDATOEnrExercice exercice)
        {
            // An exercice is only accepted once a dossier is set. The record is registered as
            // EXERCICE_ENCOURS even when it is null.
            if (adresse == null) throw new BRIDATOException("Il faut definir un dossier.");
            this.exercice = exercice;
            this.setTable("EXERCICE_ENCOURS", this.exercice);
        }
        public void setExpediteur(Object expediteur)
        {
            setExpediteurDestinataire(expediteur, out Expediteur);
        }
        public void setDestinataire(Object destinataire)
        {
            setExpediteurDestinataire(destinataire, out Destinataire);
        }
        private void setExpediteurDestinataire(Object entite, out Object reference)
        {
            // Dispatch uses the exact runtime type, so a subclass of a listed type falls through
            // to the exception. A null entity throws NullReferenceException before any branch. The
            // out parameter writes straight into the Expediteur or Destinataire field, which stays
            // unchanged when an exception is thrown.
            if (entite.GetType() == typeof(BRIDATOEnrCollab))
            {
                setCollaborateur((BRIDATOEnrCollab)entite);
                // A collaborator also registers its company as SOCIETE.
                setCabinet(((BRIDATOEnrCollab)entite).oSociete);
                reference = entite;
            }
            else if (entite.GetType() == typeof(BRIDATOEnrAdresse))
            {
                setAdresse((BRIDATOEnrAdresse)entite);
                reference = entite;
            }
            else if (entite.GetType() == typeof(BRIDATOEnrWebuser_isuite))
            {
                setUtilisateur((BRIDATOEnrWebuser_isuite)entite);
                // The web user's dossier is loaded by id, which registers ADRESSE, SOCIETE and the
                // correspondents.
                setAdresse(((BRIDATOEnrWebuser_isuite)entite).idAdr);
                reference = entite;
            }
            else if (entite.GetType() == typeof(BRIDATOEnrSociete))
            {
                setCabinet((BRIDATOEnrSociete)entite);
                reference = entite;
            }
            else if (entite.GetType() == typeof(BRIDATO.iPaie.Gestion.BRIDATOEnrEmploye))
            {
                // Payroll employee and salaried-employee records are only kept for portal
                // rubriques such as NOM and LOGIN; no table is registered for them.
                reference = entite;
            }
            else if (entite.GetType() == typeof(BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrSalarie))
            {
                reference = entite;
            }
            else if (entite.GetType() == typeof(BRIDATOEnrCorresp))
            {
                setCorrespondant((BRIDATOEnrCorresp)entite);
                reference = entite;
            }
            else
            {
                throw new BRIDATOException("L'objet doit être de type Collaborateur, Dossier ou Webuser");
            }
        }

        #endregion
        public BRIDATOMetierFusion(BRIDATOBddDiaClientCnx cnx)
            : base(cnx)
        {
            // The order matters: the table catalogue and the record dictionary must exist before
            // setAdresse and setCollaborateur below call setTable.
            initialiseTableFusionnables();
            tablesPositiones = new Dictionary<String, BRIDATOEnr>();
            chpparam = new BRIDATOTableChpparam_adresse(cnxDia);

            // An internal collaborator gets the current dossier only when one is selected. It also
            // gets the current collaborator, which setCollaborateur ignores when null.
            if (cnxDia.Mode == BRIDATOEnumTypeConnexion.Collaborateur) // Un utilisateur Interne
            {
                if (cnxDia.adresseEnCours != null)
                {
                    setAdresse(cnxDia.adresseEnCours.idId);
                }

                this.setCollaborateur(cnxDia.collabEnCours);
            }
            else
                if (cnxDia.Mode == BRIDATOEnumTypeConnexion.Client || cnxDia.Mode == BRIDATOEnumTypeConnexion.Utilisateur)
            {
                // Client and web-user connections dereference adresseEnCours without a null check.
                // In any other mode no record is registered here.
                setAdresse(cnxDia.adresseEnCours.idId);
            }
        }

        /// <summary>
        /// Méthode qui va fusionner un texte avec les données de la BDD
        /// </summary>
        /// <param name="texte">Texte contenant les tags</param>
        public String fusionne(String texte)
        {
            // Null or empty text gives an empty string, not null.
            if (string.IsNullOrEmpty(texte)) return "";

            // On recupere la position des tags
            var listeTags = new List<Tag>();
            Int32 positionDebut = 0;
            Int32 positionFin = 0;
            String leTag = "";
            // Replacements are made on this copy while the scan reads the original text, so
            // inserted values are never taken for new tags.
            String leTexte = texte;

            for (Int32 i = 0; i < texte.Length; i++)
            {
                leTag = "";
                // Each pass searches for the next '@' from i. After a complete tag, i is left on
                // the closing '@' and the loop's i++ steps past it, so "@A.B@@C.D@" yields two
                // tags.
                positionDebut = texte.IndexOf(_CRITERE_ARRET, i);
                if (positionDebut >= 0)
                {
                    i = positionDebut + 1;
                    positionFin = texte.IndexOf(_CRITERE_ARRET, i);
                    // With no closing '@' in range, leTag stays empty, the scan resumes two
                    // characters after the opening '@', and that '@' stays in the text.
                    if (positionFin >= 0 && (positionFin - positionDebut) < _TAILLE_TAG_MAXI)
                    {
                        i = positionFin;
                        // Null characters are stripped from the tag text before it is split.
                        leTag = texte.Substring(positionDebut + 1, positionFin - positionDebut - 1).Replace("\0", "");
                    }
                }
                else
                {
                    i = texte.Length; // on force la sortie
                }

                if (!string.IsNullOrEmpty(leTag))
                {
                    // On decoupe en fonction du point
                    Tag tag = new Tag();
                    // libelle keeps the prefix, so Replace finds the exact text that was in the
                    // document.
                    tag.libelle = "@" + leTag + "@";
                    var prefix = "";
                    // The ET_, PP_ and CDR_ prefixes mark header, footer and frame tags. Only the
                    // prefix and its underscore are removed, so "ET_ADRESSE.ADR_NOM" becomes
                    // "ADRESSE.ADR_NOM".
                    if (leTag.IndexOf('_') >= 0)
                    {
                        // Only the part before the first underscore is compared.
                        // "ADR_MERE.ADR_NOM" gives "ADR", which matches no prefix, so the tag is
                        // left unchanged.
                        prefix = leTag.Split('_')[0];
                        switch (prefix)
                        {
                            case _ENTETE:
                                {
                                    tag.enTete = true;
                                    leTag = leTag.Substring(prefix.Length + 1);
                                    break;
                                }
                            case _PIEDPAGE:
                                {
                                    tag.piedPage = true;
                                    leTag = leTag.Substring(prefix.Length + 1);
                                    break;
                                }
                            case _CADRE:
                                {
                                    tag.cadre = true;
                                    leTag = leTag.Substring(prefix.Length + 1);
                                    break;
                                }
                            default:
                                {
                                    break;
                                }
                        }
                    }

                    // Every part but the last names a table, and the last names the rubrique.
                    // "ADRESSE.ADR_MERE.ADR_NOM" gives tables "ADRESSE\tADR_MERE" and rubrique
                    // "ADR_NOM". Empty parts are dropped, and a tag without a dot is not kept.
                    String[] tableTag = leTag.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    if (tableTag.Length > 1)
                    {
                        String laTable = "";
                        for (int j = 0; j < tableTag.Length - 1; j++)
                        {
                            laTable += tableTag[j] + "\t";
                        }
                        // Removes the trailing tab added after the last table.
                        tag.tables = laTable.Substring(0, laTable.Length - 1);
                        tag.rubrique = tableTag[tableTag.Length - 1];

                        // On supprime les faux tags
                        var regLeTag = new Regex(@"[a-zA-Z0-9\\_\\& \\+\\-]+[\\.][a-zA-Z0-9\\_\\&\\+\\-\\.]+");
                        // The pattern is not anchored, so a matching substring anywhere in the tag
                        // is enough; it requires a dot between two runs of the allowed characters.
                        if (regLeTag.IsMatch(leTag))
                        {
                            listeTags.Add(tag);
                        }
                    }
                }
            }

            if (listeTags.Count == 0)
            {
                // Without any tag, the original string is returned unchanged.
                return texte;
            }

            foreach (var tag in listeTags)
            {
                try
                {
                    // String.Replace changes every occurrence, so a tag repeated in the text is
                    // filled in one pass. A valeur left null removes the tag, because Replace
                    // treats a null replacement as empty. An unknown table or rubrique leaves the
                    // tag text untouched. Any other exception, such as a null reference on a
                    // missing record, replaces the tag with an empty string.
                    getValeur(tag);
                    leTexte = leTexte.Replace(tag.libelle, tag.valeur);
                }
                catch (BRIDATOExceptionTableInexistante)
                {
                }
                catch (BRIDATOExceptionRubriqueInexistante)
                {
                }
                catch (Exception)
                {
                    leTexte = leTexte.Replace(tag.libelle, "");
                }
            }

            return leTexte;
        }
        /// <summary>
        /// Catalogue entry. type is the table class, created with the connection, used to load a
        /// record; nomRubriqueExterne names the rubrique whose value is the key to load. When
        /// chpParam is true, the key is instead the current dossier's extra-info field of that
        /// name.
        /// </summary>
        private class tablefusionnable
        {
            public String nom;
            public String nomRubriqueExterne; // Nom de la rubrique de la table externe utilisé pour trouver la relation
            public Type type;
            public Boolean chpParam;
            public String valeur;

            public tablefusionnable(String nom, String nomRubriqueExterne, Type type, Boolean chpParam = false)
            {
                this.nom = nom;
                this.nomRubriqueExterne = nomRubriqueExterne;
                this.type = type;
                this.chpParam = chpParam;
                this.valeur = null;
            }

            public override string ToString()
            {
                return nom + " - " + type.ToString() + " - " + nomRubriqueExterne;
            }
        }
        /// <summary>
        /// One tag found in the text: libelle is the full text to replace, tables the tab-joined
        /// table path, rubrique the field, and valeur the result filled in by getValeur. The flags
        /// record an ET, PP or CDR prefix.
        /// </summary>
        private class Tag
        {
            public String libelle;
            public String tables;
            public String rubrique;
            public String valeur;
            public Boolean enTete;
            public Boolean piedPage;
            public Boolean cadre;
            public Boolean image;

            public override string ToString()
            {
                return libelle;
            }
        }
        private void initialiseTableFusionnables()
        {
            // Each ADR_* entry loads another address whose key is the named rubrique of the parent
            // record: "@ADRESSE.ADR_OGA.ADR_NOM@" reads ADR_ID_OGA from the dossier and loads that
            // address. CHPPARAM_ADRESSE paths are answered directly in getValeur and never loaded
            // through this entry.
            tablesFusionnables = new Dictionary<String, tablefusionnable>()
            {
                { "ADRESSE",            new tablefusionnable("ADRESSE", "",             typeof(BRIDATOTableAdresse)) },
                { "ADR_PRESCRIPTEUR",   new tablefusionnable("ADR_PRESCRIPTEUR",   "ADR_ID_PRESC",  typeof(BRIDATOTableAdresse)) },
                { "ADR_CONSEIL",        new tablefusionnable("ADR_CONSEIL",   "ADR_ID_CONSEIL", typeof(BRIDATOTableAdresse)) },
                { "ADR_OGA",            new tablefusionnable("ADR_OGA",       "ADR_ID_OGA",    typeof(BRIDATOTableAdresse)) },
                { "ADR_SIE",            new tablefusionnable("ADR_SIE",       "ADR_ID_SIE",    typeof(BRIDATOTableAdresse)) },
                { "ADR_MERE",           new tablefusionnable("ADR_MERE",   "ADR_ID_TYPEINT",  typeof(BRIDATOTableAdresse)) },
                { "CHPPARAM_ADRESSE",   new tablefusionnable("CHPPARAM_ADRESSE",  "",  typeof(BRIDATOTableAdresse)) },
            };

            // Ajout dynamique des tables fusionnables en lien avec les infos plus
            var structInfoPlus = new BRIDATOTableStructbase_chpparam(cnxDia).enregistrements;
            // Each extra-info field of a handled metatype becomes a table named after the field.
            // The field's value on the current dossier is the key of the address or collaborator
            // to load.
            foreach (var v in structInfoPlus)
            {
                // The try skips a field whose name is already a key, since Dictionary.Add throws
                // on a duplicate.
                try
                {
                    switch ((BRIDATOEnumMetatype)v.iMetatype)
                    {
                        case BRIDATOEnumMetatype.Adresse:
                            tablesFusionnables.Add(v.sRubrique, new tablefusionnable(v.sRubrique, v.sRubrique, typeof(BRIDATOTableAdresse), true));
                            break;
                        case BRIDATOEnumMetatype.Collaborateur:
                            tablesFusionnables.Add(v.sRubrique, new tablefusionnable(v.sRubrique, v.sRubrique, typeof(BRIDATOTableCollab), true));
                            break;
                        case BRIDATOEnumMetatype.CorrespondantInterne:
                            tablesFusionnables.Add(v.sRubrique, new tablefusionnable(v.sRubrique, v.sRubrique, typeof(BRIDATOTableCollab), true));
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception) { }
            }

            // These names must not be used by extra-info fields: Add throws on a duplicate key
            // here, and nothing catches it, so the constructor fails.
            tablesFusionnables.Add("CORRESP", new tablefusionnable("CORRESP", "", typeof(BRIDATOTableCorresp)));
            tablesFusionnables.Add("MON_CORRESP", new tablefusionnable("MON_CORRESP", "", typeof(BRIDATOTableCorresp)));
            tablesFusionnables.Add("CORRESP_N1", new tablefusionnable("CORRESP_N1", "", typeof(BRIDATOTableCorresp)));
            tablesFusionnables.Add("CORRESP_N2", new tablefusionnable("CORRESP_N2", "", typeof(BRIDATOTableCorresp)));
            tablesFusionnables.Add("CORRESP_N3", new tablefusionnable("CORRESP_N3", "", typeof(BRIDATOTableCorresp)));
            tablesFusionnables.Add("COLLAB", new tablefusionnable("COLLAB", "", typeof(BRIDATOTableCollab)));

            var mtDossier = new BRIDATOMetierDossier(cnxDia);
            // One COLLAB_Ni entry is added per level up to the highest level. With a maximum of 3,
            // COLLAB_N1 to COLLAB_N3 load the collaborator whose code is in the parent's
            // COL_CODE_N1 to COL_CODE_N3. A maximum of 0 or less adds none.
            var max_niveau_collab = mtDossier.RecupererNiveauCollabMax();
            // Les tables collab_n1 à collab_nX selon le niveau maximum
            for (int i = 1; i <= max_niveau_collab; i++)
            {
                var nomtable = "COLLAB_N" + i.ToString();
                tablesFusionnables.Add(nomtable, new tablefusionnable(nomtable, "COL_CODE_N" + i.ToString(), typeof(BRIDATOTableCollab)));
            }

            tablesFusionnables.Add("EXERCICE_ENCOURS", new tablefusionnable("EXERCICE_ENCOURS", "", typeof(BRIDATOTableExercice)));
            // When SOCIETE and TITRE are reached from a parent, its SOC_CODE or TITRE_CODE
            // rubrique is used as the key.
            tablesFusionnables.Add("SOCIETE", new tablefusionnable("SOCIETE", "SOC_CODE", typeof(BRIDATOTableSociete)));
            tablesFusionnables.Add("TITRE", new tablefusionnable("TITRE", "TITRE_CODE", typeof(BRIDATOTableTitre)));

        }
        private void setTable(String key, BRIDATOEnr enr)
        {
            // Replaces any record already under the key. Only this exact key changes: chained
            // paths cached by recupEnr under tab-joined keys keep the records they resolved
            // earlier.
            if (tablesPositiones.ContainsKey(key))
            {
                tablesPositiones.Remove(key);
            }
            tablesPositiones.Add(key, enr);
        }
        /// <summary>
        /// Fills tag.valeur. EVENEMENT, PA, extra-info fields and ordinary tables return early.
        /// Only EXPEDITEUR, DESTINATAIRE and IIXVINEX fall through to the portal rubriques
        /// below.
        /// </summary>
        private void getValeur(Tag tag)
        {
            Object entite;
            // Chained paths always contain a tab, so they only reach the default branch.
            switch (tag.tables)
            {
                case "EXPEDITEUR":
                case "DESTINATAIRE":
                case "IIXVINEX":
                    // Only EXPEDITEUR selects the sender; DESTINATAIRE and IIXVINEX both select
                    // the recipient. The break then leads to the portal rubriques after the
                    // switch.
                    entite = (tag.tables == "EXPEDITEUR") ? Expediteur : Destinataire;
                    break;
                case "EVENEMENT":
                    // An unknown rubrique leaves valeur null, so fusionne removes the tag.
                    switch (tag.rubrique)
                    {
                        case "EVE_DATE":
                            tag.valeur = this.EvenementPaie.DateDebut.ToString("dd/MM/yyyy");
                            break;
                        case "EVE_HEURE":
                            tag.valeur = this.EvenementPaie.DateDebut.ToString("HH:mm");
                            break;
                        case "EVE_ID":
                            tag.valeur = this.EvenementPaie.Id.ToString();
                            break;
                        case "EVE_MEMO_DESCRIPTION":
                            tag.valeur = this.EvenementPaie.Commentaire;
                            break;
                    }
                    return;
                case "PA":
                    switch (tag.rubrique)
                    {
                        case "MAILLE_ADRESSAGE":
                            string infoMailleAdressage = string.Empty;
                            // Without an addressing record, the sentence is still built, with both
                            // inserted parts empty.
                            if (adressePdp != null )
                            {
                                infoMailleAdressage = BRIDATOChaine.getEnumDescription((BRIDATOEnumTypeMailleAdressage)adressePdp.iTypeMailleAdressage);
                            }
                            
                            tag.valeur = $"{adressePdp?.sMailleAdressage} (Il s'agit de votre {infoMailleAdressage})";
                            break;
                        case "DATE_FIN_VALIDITE":
                            // The stored date string is converted and then rewritten as
                            // dd/MM/yyyy.
                            tag.valeur = adressePdp == null ? string.Empty : BRIDATODate.DateChaineVersDateTime(adressePdp.dDateFin).ToString("dd/MM/yyyy");
                            break;
                        case "DATE_PRISE_EFFET":
                            tag.valeur = adressePdp == null ? string.Empty : BRIDATODate.DateChaineVersDateTime(adressePdp.dDateDebut).ToString("dd/MM/yyyy");
                            break;
                    }
                    return;
                default:
                    // Any path containing CHPPARAM_ADRESSE, "ADRESSE\tCHPPARAM_ADRESSE" included,
                    // reads the field directly from the current dossier.
                    if (tag.tables.IndexOf("CHPPARAM_ADRESSE") >= 0)
                    {
                        tag.valeur = getValeurChpparam(tag.rubrique);
                        return;
                    }
                    else
                    {
                        BRIDATOEnr enregistrement = recupEnr(tag.tables);
                        // When no record was found, valeur stays null and fusionne removes the
                        // tag.
                        if (enregistrement != null)
                        {
                            // ADR_LIBELLE is computed by the address record, so the record must be
                            // an address; any other type throws on the cast and fusionne removes
                            // the tag.
                            if (tag.rubrique == "ADR_LIBELLE")
                            {
                                tag.valeur = ((BRIDATOEnrAdresse)enregistrement).getLibelle();
                            }
                            else if (isrubriqueImage(tag.rubrique))
                            {
                                // The src is the path of a temporary image file, or empty when the
                                // blob could not be exported.
                                tag.valeur = "<img src=\"" + recupImage(enregistrement, tag.rubrique) + "\"></img>";
                            }
                            else
                            {
                                // Convert.ToString turns a null rubrique value into an empty
                                // string.
                                tag.valeur = Convert.ToString(enregistrement.getRubrique(tag.rubrique));
                            }
                        }
                    }
                    return;
            }

            // The portal address is fetched here for every rubrique below, including those that do
            // not use it.
            String urliIxviNex = new BRIDATOMetieriIxviNex(cnxDia).RecupererUrliIxviNex();
            switch (tag.rubrique)
            {
                case "LIEN_WEB_SITE": //Lien sur le site - pour accéder à l'extranet
                    tag.valeur = urliIxviNex;
                    break;

                case "LIEN_WEB_SITE_MOBILE": //Lien sur le site mobile - pour accéder à l'extranet
                    tag.valeur = new BRIDATOMetieriIxviNex(cnxDia).RecupererUrliIxviNexMobile();
                    break;

                case "LOGIN":
                case "NOM":
                case "PRENOM":
                case "NOMPRENOM":
                    // With no sender or recipient set, these four rubriques become empty.
                    if (entite == null)
                    {
                        tag.valeur = "";
                        break;
                    }
                    String login = "";
                    String nom = "";
                    String prenom = "";
                    String nomprenom = "";
                    // Each entity matches at most one of these exact types. An unlisted type
                    // leaves all four values empty, a company has no first name, and a
                    // correspondent has no login.
                    if (entite.GetType() == typeof(BRIDATOEnrCollab))
                    {
                        var colEntite = (BRIDATOEnrCollab)entite;
                        login = colEntite.sCode;
                        nom = colEntite.sNom;
                        prenom = colEntite.sPrenom;
                        nomprenom = colEntite.getLibelle(true);
                    }
                    if (entite.GetType() == typeof(BRIDATOEnrAdresse))
                    {
                        var adrEntite = (BRIDATOEnrAdresse)entite;
                        login = adrEntite.sCode;
                        nom = adrEntite.sNom;
                        prenom = adrEntite.sPrenom;
                        nomprenom = adrEntite.getLibelle();
                    }
                    if (entite.GetType() == typeof(BRIDATOEnrWebuser_isuite))
                    {
                        var usrEntite = (BRIDATOEnrWebuser_isuite)entite;
                        login = usrEntite.sEmail;
                        // A web user with neither a surname nor a first name falls back to the
                        // combined name field for NOM.
                        nom = String.IsNullOrEmpty(usrEntite.sNom) && String.IsNullOrEmpty(usrEntite.sPrenom) ? usrEntite.sNomprenom : usrEntite.sNom;
                        prenom = usrEntite.sPrenom;
                        nomprenom = usrEntite.GetLibelle();
                    }
                    if (entite.GetType() == typeof(BRIDATO.iPaie.Gestion.BRIDATOEnrEmploye))
                    {
                        var employeiPaie = (BRIDATO.iPaie.Gestion.BRIDATOEnrEmploye)entite;
                        login = employeiPaie.sEmail;
                        nom = employeiPaie.sNom;
                        prenom = employeiPaie.sPrenom;
                        nomprenom = employeiPaie.getLibelle();
                    }
                    if (entite.GetType() == typeof(BRIDATOEnrSociete))
                    {
                        var socEntite = (BRIDATOEnrSociete)entite;
                        login = socEntite.sCode;
                        nom = socEntite.sNom;
                        nomprenom = socEntite.getLibelle();
                    }
                    if (entite.GetType() == typeof(BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrSalarie))
                    {
                        var salariePE = (BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrSalarie)entite;
                        login = salariePE.sEmail;
                        nom = salariePE.NomAffichage;
                        prenom = salariePE.sPrenom;
                        nomprenom = salariePE.NomPrenom;
                    }
                    if (entite.GetType() == typeof(BRIDATOEnrCorresp))
                    {
                        var corrEntite = (BRIDATOEnrCorresp)entite;
                        nom = corrEntite.sNom;
                        prenom = corrEntite.sPrenom;
                        // The combined name is the surname, a space, then the first name.
                        nomprenom = corrEntite.sNom + " " + corrEntite.sPrenom;
                    }
                    switch (tag.rubrique)
                    {
                        case "LOGIN":
                            tag.valeur = login;
                            break;
                        case "NOM":
                            tag.valeur = nom;
                            break;
                        case "PRENOM":
                            tag.valeur = prenom;
                            break;
                        case "NOMPRENOM":
                            tag.valeur = nomprenom;
                            break;
                    }
                    break;
                case "EMAIL_FOURNISSEUR":
                case "FOURNISSEUR":
                    {
                        var email = string.Empty;
                        // The lookup key is the entity's e-mail. Only collaborators, dossiers and
                        // web users supply one; any other type searches with an empty string.
                        if (entite.GetType() == typeof(BRIDATOEnrCollab))
                        {
                            email = ((BRIDATOEnrCollab)entite).sEmail;
                        }
                        if (entite.GetType() == typeof(BRIDATOEnrAdresse))
                        {
                            email = ((BRIDATOEnrAdresse)entite).sEmail;
                        }
                        if (entite.GetType() == typeof(BRIDATOEnrWebuser_isuite))
                        {
                            email = ((BRIDATOEnrWebuser_isuite)entite).sEmail;
                        }
                        var tableWebIdentityVar = new BRIDATOTableWeb_identity_vars(cnx);
                        var enrWebIdentityVar = new BRIDATOEnrWeb_identity_vars { sNom = "EMAIL", sValeur = email };
                        // Searches the identity variables named EMAIL with that value, takes the
                        // first match's idW, and reads from that identity the variable named like
                        // the rubrique.
                        tableWebIdentityVar.SQLSelectEnregistrements(new[] { enrWebIdentityVar }, "", "");
                        var variables = tableWebIdentityVar.RecupererVariables(tableWebIdentityVar.enregistrements.FirstOrDefault().idW);
                        tag.valeur = variables[tag.rubrique];
                        break;
                    }

                case "LINK_RESET_MDP": //Lien sécurisé sur le site avec Jeton - pour réinitialiser le mot de passe
                    {
                        // The token is requested for the recipient whatever table the tag named.
                        // tag.valeur is still null here, so the link starts with the portal URL.
                        // Temporary mode serves the reset link and definitive mode the creation
                        // link.
                        var identity = (new BRIDATOTableWeb_identity(cnxDia)).GenererJetonIdentification(Destinataire, BRIDATOEnumModeJeton.Temporaire, null);
                        tag.valeur = tag.valeur + urliIxviNex + "/Identification/ReinitialiserMotDePasse?token=" + identity.sUuid;
                        break;
                    }
                case "LINK_CREATE_MDP": //Lien sécurisé sur le site avec Jeton - pour créer le mot de passe
                    {
                        var identity = (new BRIDATOTableWeb_identity(cnxDia)).GenererJetonIdentification(Destinataire, BRIDATOEnumModeJeton.Definitif, null);
                        tag.valeur = tag.valeur + urliIxviNex + "/Identification/CreerMotDePasse?token=" + identity.sUuid;
                        break;
                    }
                case "LINK_LIAISON_COMPTES": //Lien sécurisé sur le site avec Jeton - pour Liaison de deux identités Expert
                    {
                        // Builds the confirmation link from the recipient's linking token.
                        var identity = (new BRIDATOTableWeb_identity(cnxDia)).RecupererJetonLiaison(Destinataire);
                        tag.valeur = tag.valeur + urliIxviNex + "/Identification/ConfirmerLiaison?token=" + identity.sUuid;
                        break;
                    }
                case "TOTP":
                    {
                        var identifiantDestinataire = string.Empty;
                        // The identifier is the code for collaborators and dossiers and the e-mail
                        // for web users. Other types pass an empty string.
                        if (entite.GetType() == typeof(BRIDATOEnrCollab))
                        {
                            identifiantDestinataire = ((BRIDATOEnrCollab)entite).sCode;
                        }
                        if (entite.GetType() == typeof(BRIDATOEnrAdresse))
                        {
                            identifiantDestinataire = ((BRIDATOEnrAdresse)entite).sCode;
                        }
                        if (entite.GetType() == typeof(BRIDATOEnrWebuser_isuite))
                        {
                            identifiantDestinataire = ((BRIDATOEnrWebuser_isuite)entite).sEmail;
                        }
                        tag.valeur = new BRIDATOMetieriIxviNex(cnxDia).GenererTOTP(identifiantDestinataire, BRIDATOEnumTypeTOTP.CONNEXION);
                        break;
                    }
                case "MAIL_IDEPOT":
                    {
                        var metierIdepot = new BRIDATOMetierIDepot(cnxDia);
                        // Uses the connection's current dossier id, not the sender or recipient.
                        // Types flagged bCollab are skipped. Every other entry becomes one HTML
                        // line, where the placeholder puts the e-mail into both the href and the
                        // visible text.
                        var emails = metierIdepot.RecupererEmails(cnxDia.iAdrIdEnCours);
                        var sb = new StringBuilder();
                        foreach (var item in emails)
                        {
                            var typeIdepot = metierIdepot.recupTypeiDepot(item.Key);
                            if (typeIdepot.bCollab)
                            {
                                continue;
                            }
                            sb.AppendLine($"{typeIdepot.sLibelle} : <a href=\"#ADRESSEDENVOI#\">#ADRESSEDENVOI#</a><br/>".Replace("#ADRESSEDENVOI#", item.Value));
                        }
                        tag.valeur = sb.ToString();
                        break;
                    }
            }
        }


        private String recupImage(BRIDATOEnr enregistrement, String rubrique)
        {
            // A table object of the record's own table type is created with the connection. If
            // that fails, TableInexistante makes fusionne keep the tag text.
            Type type = enregistrement.getTypeBRIDATOTable();
            Object instObj = null;

            try
            {
                instObj = Activator.CreateInstance(type, cnxDia);
            }
            catch { }

            if (instObj == null)
            {
                throw new BRIDATOExceptionTableInexistante("");
            }
            Object inst = Convert.ChangeType(instObj, type);


            // Only tables implementing IACDTableFusionnable can export a blob; any other table
            // gives an empty src.
            if (inst is IACDTableFusionnable)
            {
                // Recuperation du fichier 
                try
                {
                    // The blob is written to a GUID-named file with no extension in the temporary
                    // directory, because the format is known only once the image is read.
                    FileInfo monFichier = new FileInfo(String.Format(@"{0}\{1}", BRIDATOFile.getRepertoireTemporaire().FullName, Guid.NewGuid()));

                    dynamic tableAvecBlob = inst;
                    tableAvecBlob.getBlob(enregistrement, rubrique, monFichier, true);


                    if (monFichier.Exists)
                    {
                        var extAttendues = new String[] { ".bmp", ".jpg", ".jpeg", ".png", ".gif", ".tif", ".tiff" };

                        // getFormatFromFileInfo disposes the image before the move below, so the
                        // file is closed when it is renamed. A file that is not a readable image
                        // gives "" and is left where it is.
                        var ext = getFormatFromFileInfo(monFichier);

                        if (extAttendues.Contains(ext))
                        {
                            // A PNG blob ends up as "<guid>.png", and that full path becomes the
                            // img src.
                            var dest = Path.ChangeExtension(monFichier.FullName, ext);
                            File.Move(monFichier.FullName, dest);
                            return dest;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any export failure is logged, and an empty path is returned.
                    BRIDATOLog.Log("Echec de récupération du blob image : " + e.Message);
                }
            }
            return "";
        }

        private string getFormatFromFileInfo(FileInfo fichier)
        {
            try
            {
                using (var img = Image.FromFile(fichier.FullName))
                {
                    // The converter names the decoded format, so "Png" becomes ".png".
                    return "." + new ImageFormatConverter().ConvertToString(img.RawFormat).ToLower();
                }
            }
            catch { }
            return "";
        }
        private Boolean isrubriqueImage(String rubrique)
        {
            // Only the two company logo rubriques, in any letter case, are treated as images.
            var _rubrique = rubrique.ToUpper();
            if (_rubrique == "SOC_BLOB_LOGO" || _rubrique == "SOC_BLOB_LOGO2") return true;
            return false;
        }
        private String getValeurChpparam(String rubrique)
        {
            // Reads the extra-info field from the dossier currently held in the adresse field.
            return Convert.ToString(chpparam.getValeur(adresse, rubrique));
        }
        private BRIDATOEnr recupEnr(String tables)
        {
            BRIDATOEnr ret = null;
            // The whole path is tried first. On a miss, ret is null, which is the parent passed
            // for the first table. Each prefix is then resolved in turn from the previous record
            // and cached, so "ADRESSE\tADR_MERE" reuses the registered ADRESSE record and loads
            // the parent address once.
            if (tablesPositiones.TryGetValue(tables, out ret) == false)
            {
                var liste = tables.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                String prefixe = "";
                for (int i = 0; i < liste.Length; i++)
                {
                    String table = liste[i];
                    prefixe += string.IsNullOrEmpty(prefixe) ? table : "\t" + table;
                    BRIDATOEnr enregistrementSuivant = null;
                    if (tablesPositiones.TryGetValue(prefixe, out enregistrementSuivant) == false)
                    {
                        enregistrementSuivant = getEnregistrementSuivant(table, ret);
                        tablesPositiones.Add(prefixe, enregistrementSuivant);
                    }
                    // A null result is cached too and ends the walk, so later tags on the same
                    // path get null without a new query.
                    if (enregistrementSuivant == null)
                    {
                        return null;
                    }
                    ret = enregistrementSuivant;
                }
            }
            return ret;
        }
        private BRIDATOEnr getEnregistrementSuivant(string table, BRIDATOEnr enregistrementParent)
        {
            // The catalogue entry is found ignoring case. An unknown name, or a table that cannot
            // be created, throws TableInexistante, which leaves the tag text in place.
            var tableFus = tablesFusionnables.Where(T => T.Key.ToUpper() == table.ToUpper()).Select(T => T.Value).FirstOrDefault();
            if (tableFus == null)
            {
                throw new BRIDATOExceptionTableInexistante("");
            }
            object instObj = null;
            try
            {
                instObj = Activator.CreateInstance(tableFus.type, cnxDia);
            }
            catch { }

            if (instObj == null)
            {
                throw new BRIDATOExceptionTableInexistante("");
            }

            dynamic inst = Convert.ChangeType(instObj, tableFus.type);

            Object id = null;
            // Extra-info tables take their key from the current dossier's field and need no
            // parent. The others read the link rubrique from the parent, which is null for the
            // first table of an unregistered path, so the call throws and fusionne removes the
            // tag.
            if (tableFus.chpParam == true)
            {
                id = getValeurChpparam(tableFus.nomRubriqueExterne);
            }
            else
            {
                id = enregistrementParent.getRubrique(tableFus.nomRubriqueExterne);
            }

            // Loads the single record with that key through the dynamic table object; recupEnr
            // caches the result.
            return inst.SelectUnEnregistrement(id);
        }

        /// <summary>
        /// Three ways to turn an image format into a lower-case extension with a leading dot.
        /// </summary>
        private static class ImageFormatUtils
        {
            public static string FileExtensionFromEncoder(ImageFormat format)
            {
                try
                {
                    // Takes the first pattern of the encoder's extension list, so a list such as
                    // "*.BMP;*.DIB;*.RLE" gives ".bmp". A format with no encoder makes First
                    // throw, and the fixed fallback string is returned.
                    return ImageCodecInfo.GetImageEncoders().First(x => x.FormatID == format.Guid).FilenameExtension.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).First().Trim('*').ToLower();
                }
                catch (Exception)
                {
                    return ".IDFK";
                }
            }

            public static string FileExtensionFromConverter(ImageFormat format)
            {
                // The same naming as getFormatFromFileInfo: the converter's name for the format,
                // lower-cased.
                return "." + new ImageFormatConverter().ConvertToString(format).ToLower();
            }

            public static string FileExtensionFromToString(ImageFormat format)
            {
                // ImageFormat.ToString gives the format name, such as "Png", for the built-in
                // formats.
                return "." + format.ToString().ToLower();
            }

        }
    }
}
