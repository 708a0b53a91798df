/*
 * Looks up company records through a BRIDATO.Util search service: by SIRET, by SIREN or by name
 * with locality filters, or by intra-community VAT number. Each result is copied into the flat,
 * read-only InfoDossier type. The three filter methods build a Filtre and pass it, together with
 * the OpenDataSoft API key, to the same search call; the VAT lookup uses its own call without a
 * key. Every lookup returns null on an exception and stores the exception text in the static
 * errDernierMessageErreur. InfoDossier replaces null source fields with empty strings and builds
 * the first address line, expanding the street-type code from a static table built on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.Util;

namespace ProxyWdl
{
    public class ProxyRecupInfosDossier
    {

        /// <summary>
        /// Text of the last caught exception from any lookup, shared by all callers because it is
        /// static. Only RecupFromTVA clears it before working, so after a successful SIRET, SIREN
        /// or name search it may still hold an older message.
        /// </summary>
        public static string errDernierMessageErreur { get;protected set; }
         /// <summary>
         /// Searches on SIRET alone and returns the converted records. It returns null if the
         /// search throws, or if it returns null, since Select then throws ArgumentNullException.
         /// </summary>
         public static InfoDossier[] RecupFromSiret(string siret, string CleAPIOpenDataSoft)
        {
            try
            {
                BRIDATO.Util.BRIDATORecupInfoDossier.InfoDossier[] ls= BRIDATORecupInfoDossier.RecupInfoFromFiltre(new BRIDATORecupInfoDossier.Filtre()
                {
                    Siret = siret
                }, CleAPIOpenDataSoft);
                return ls.Select<BRIDATO.Util.BRIDATORecupInfoDossier.InfoDossier, InfoDossier>(T => new InfoDossier(T)).ToArray();
            }
            catch (Exception e)
            {
                errDernierMessageErreur = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Searches by SIREN narrowed by city, postal code and department; each filter value is
        /// passed through unchanged.
        /// </summary>
        public static InfoDossier[] RecupFromSiren(string siren, string ville, string codePostal, string Departement, string CleAPIOpenDataSoft)
        {
            try
            {
                BRIDATO.Util.BRIDATORecupInfoDossier.InfoDossier[] ls = BRIDATORecupInfoDossier.RecupInfoFromFiltre(new BRIDATORecupInfoDossier.Filtre()
                {
                    Siren = siren,
                    CdPos = codePostal,
                    Ville = ville,
                    Departement = Departement
                }, CleAPIOpenDataSoft);
                return ls.Select<BRIDATO.Util.BRIDATORecupInfoDossier.InfoDossier, InfoDossier>(T => new InfoDossier(T)).ToArray();

            }
            catch (Exception e)
            {
                errDernierMessageErreur = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Same as RecupFromSiren, but matches on the company name through the RSO filter field.
        /// </summary>
        public static InfoDossier[] RecupFromNom(string Nom, string ville, string codePostal, string Departement, string CleAPIOpenDataSoft)
        {
            try
            {
                BRIDATO.Util.BRIDATORecupInfoDossier.InfoDossier[] ls = BRIDATORecupInfoDossier.RecupInfoFromFiltre(new BRIDATORecupInfoDossier.Filtre()
                {
                    RSO = Nom,
                    CdPos = codePostal,
                    Ville = ville,
                    Departement = Departement
                }, CleAPIOpenDataSoft);
                return ls.Select<BRIDATO.Util.BRIDATORecupInfoDossier.InfoDossier, InfoDossier>(T => new InfoDossier(T)).ToArray();
            }
            catch (Exception e)
            {
                errDernierMessageErreur = e.Message;
                return null;
            }
        }

        public static InfoDossier[] RecupFromTVA(string Num_IntraComm)
        {
            try
            {
                // Cleared here so that a successful VAT lookup leaves no earlier error behind.
                errDernierMessageErreur = "";
                return BRIDATORecupInfoDossier.RecupInfoFromTVA(Num_IntraComm).Select<BRIDATO.Util.BRIDATORecupInfoDossier.InfoDossier, InfoDossier>(T => new InfoDossier(T)).ToArray();
            }
            catch (Exception e)
            {
                errDernierMessageErreur = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Copy of one search result whose properties have private setters, are filled once in the
        /// constructor and are never null.
        /// </summary>
        public class InfoDossier
        {
            public string RaisonSociale { get; private set; }
            public string NIC { get; private set; }
            public string SIREN { get; private set; }
            public string Adr_1 { get; private set; }
            public string Adr_2 { get; private set; }
            public string Adr_3 { get; private set; }
            public string Ville { get; private set; }
            public string CodePostal { get; private set; }
            public string APE { get; private set; }
            public string Region_Code { get; private set; }
            public string Departement { get; private set; }
            public string Num_IntraCom { get; private set; }
            public string Nom { get; private set; }
            public string Prenom { get; private set; }
            public string Sexe { get; private set; }
            public string codeJuridiqueInsee { get; private set; }
            public InfoDossier(BRIDATO.Util.BRIDATORecupInfoDossier.InfoDossier oSource)
            {

                #region Préparation de la ligne d'adresse
                // The street line is built as number, repetition, long street type, then name. For
                // example "12", "B", "AV" and "Foch" give "12 B AVENUE Foch"; without a repetition,
                // "12 AVENUE Foch".
                string lignevoie = oSource.Adr_Type ?? "";
                // With no street number the line still starts with a space: a null number, no
                // repetition, type RUE and name X give " RUE X". A null street name leaves a
                // trailing space instead.
                string lignevoie1 = oSource.Adr_Numero ?? "";
                lignevoie1 = lignevoie1 + " " + (string.IsNullOrEmpty(oSource.Adr_Repetition) ? "" : oSource.Adr_Repetition + " ");
                // An unknown or lowercase type code is kept as given, because the lookup is exact
                // and case-sensitive.
                lignevoie1=lignevoie1+TrouveLibLongTypeVoie(lignevoie) + " ";
                lignevoie1 += oSource.Adr_Libelle;
                #endregion

                #region remplissage  des infos du dossier
                this.SIREN = oSource.SIREN??"";
                this.NIC = oSource.NIC??"";
                this.Adr_1 = lignevoie1??"";
                this.Adr_2 = oSource.Adr_Complement ?? "";
                this.Adr_3 = oSource.Adr_Hameau ?? "";
                this.CodePostal = oSource.CodePostal??"";
                this.Ville = oSource.Ville??"";
                this.APE = oSource.APE??"";
                this.Departement = oSource.Departement??"";
                this.Num_IntraCom = oSource.Num_IntraCom??"";
                this.RaisonSociale = oSource.RaisonSociale??"";
                this.Region_Code = oSource.Region_Code??"";
                this.Nom = oSource.Nom ?? "";
                this.Prenom = oSource.Prenom ?? "";
                this.Sexe = oSource.Sexe ?? "";
                this.codeJuridiqueInsee = oSource.codeJuridiqueInsee ?? "";
                #endregion
            }

            /// <summary>
            /// Maps short street-type codes to full labels; it is built on first use by
            /// TrouveLibLongTypeVoie and shared by all instances.
            /// </summary>
            internal static Dictionary<string, string> DicoTypeVoie;
            /// <summary>
            /// Returns the full label for a code, for example "BD" gives "BOULEVARD", or the code
            /// itself when it is not in the table. A null argument would make ContainsKey throw;
            /// the constructor avoids this by coalescing a null type before the call.
            /// </summary>
            internal static string TrouveLibLongTypeVoie(string TypeCourt)
            {
                if (DicoTypeVoie == null)
                {
                    DicoTypeVoie = new Dictionary<string, string>();
                    DicoTypeVoie.Add("ALL", "ALLÉE");
                    DicoTypeVoie.Add("AV", "AVENUE");
                    DicoTypeVoie.Add("BD", "BOULEVARD");
                    DicoTypeVoie.Add("CAR", "CARREFOUR");
                    DicoTypeVoie.Add("CHE", "CHEMIN");
                    DicoTypeVoie.Add("CHS", "CHAUSSÉE");
                    DicoTypeVoie.Add("CITE", "CITÉ");
                    DicoTypeVoie.Add("COR", "CORNICHE");
                    DicoTypeVoie.Add("CRS", "COURS");
                    DicoTypeVoie.Add("DOM", "DOMAINE");
                    DicoTypeVoie.Add("DSC", "DESCENTE");
                    DicoTypeVoie.Add("ECA", "ECART");
                    DicoTypeVoie.Add("ESP", "ESPLANADE");
                    DicoTypeVoie.Add("FG", "FAUBOURG");
                    DicoTypeVoie.Add("GR", "GRANDE RUE");
                    DicoTypeVoie.Add("HAM", "HAMEAU");
                    DicoTypeVoie.Add("HLE", "HALLE");
                    DicoTypeVoie.Add("IMP", "IMPASSE");
                    DicoTypeVoie.Add("LD", "LIEU-DIT");
                    DicoTypeVoie.Add("LOT", "LOTISSEMENT");
                    DicoTypeVoie.Add("MAR", "MARCHÉ");
                    DicoTypeVoie.Add("MTE", "MONTÉE");
                    DicoTypeVoie.Add("PAS", "PASSAGE");
                    DicoTypeVoie.Add("PL", "PLACE");
                    DicoTypeVoie.Add("PLN", "PLAINE");
                    DicoTypeVoie.Add("PLT", "PLATEAU");
                    DicoTypeVoie.Add("PRO", "PROMENADE");
                    DicoTypeVoie.Add("PRV", "PARVIS");
                    DicoTypeVoie.Add("QUA", "QUARTIER");
                    DicoTypeVoie.Add("QUAI", "QUAI");
                    DicoTypeVoie.Add("RES", "RÉSIDENCE");
                    DicoTypeVoie.Add("RLE", "RUELLE");
                    DicoTypeVoie.Add("ROC", "ROCADE");
                    DicoTypeVoie.Add("RPT", "ROND-POINT");
                    DicoTypeVoie.Add("RTE", "ROUTE");
                    DicoTypeVoie.Add("RUE", "RUE");
                    DicoTypeVoie.Add("SEN", "SENTIER");
                    DicoTypeVoie.Add("SQ", "SQUARE");
                    DicoTypeVoie.Add("TPL", "TERRE-PLEIN");
                    DicoTypeVoie.Add("TRA", "TRAVERSE");
                    DicoTypeVoie.Add("VLA", "VILLA");
                    DicoTypeVoie.Add("VLGE", "VILLAGE");
                }

                if (!DicoTypeVoie.ContainsKey(TypeCourt))
                {
                    return TypeCourt;
                }
                else
                {
                    return DicoTypeVoie[TypeCourt];
                }
            }
        }
    }
}
