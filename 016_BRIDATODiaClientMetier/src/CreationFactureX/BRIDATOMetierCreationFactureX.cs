/*
 * Builds an EN 16931 electronic invoice for one invoice id: it collects the invoice data from the
 * database, computes the figures for the chosen profile, checks them, and serializes the result as
 * CII XML. Both public entry points go through the id-based Creer, which turns a missing-data
 * exception into a result carrying a single anomaly, and then through the data-based Creer. The
 * collector and options are created once per instance and shared by every call, while a new
 * calculator is built on each call. XML is produced only when it is asked for and the check finds
 * no anomaly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using BRIDATO.DiaClient.Metier.CreationFactureX.Enums;
using BRIDATO.DiaClient.Metier.CreationFactureX.Modeles;
using BRIDATO.DiaClient.Metier.CreationFactureX.Modeles.Donnees;

namespace BRIDATO.DiaClient.Metier.CreationFactureX
{
    /// <summary>
    /// Point d'entree unique du metier de creation de facture electronique
    /// conforme a la norme EN 16931.
    /// </summary>
    public class BRIDATOMetierCreationFactureX
    {
        /// <summary>
        /// Built from the connection in the constructor and reused for every invoice this instance
        /// handles.
        /// </summary>
        private readonly BRIDATOCollecteurFactureX _collecteur;
        private readonly BRIDATOOptionsFactureX _options;

        public BRIDATOMetierCreationFactureX(BRIDATOBddDiaClientCnx cnxDia, BRIDATOOptionsFactureX options = null)
        {
            if (cnxDia == null) throw new ArgumentNullException("cnxDia");
            _collecteur = new BRIDATOCollecteurFactureX(cnxDia);
            // A null options argument falls back to a default instance, so the calculator never
            // receives null options.
            _options = options ?? new BRIDATOOptionsFactureX();
        }

        /// <summary>
        /// Validation metier de la source, sans generation du XML.
        /// </summary>
        public BRIDATOResultatCreationFactureX Valider(long idFacture, BRIDATOEnumProfilFactureX profil)
        {
            // Runs the same calculation and checks as Generer, but with PA LVC sending off and XML
            // disabled, so the result's Xml is always null.
            return Creer(idFacture, profil, false, false);
        }

        public BRIDATOResultatCreationFactureX Generer(long idFacture, BRIDATOEnumProfilFactureX profil = BRIDATOEnumProfilFactureX.En16931, bool envoyerPaLvc = false)
        {
            return Creer(idFacture, profil, envoyerPaLvc, true);
        }

        private BRIDATOResultatCreationFactureX Creer(long idFacture, BRIDATOEnumProfilFactureX profil, bool envoyerPaLvc, bool avecXml)
        {
            DonneesFactureX donnees;
            try
            {
                donnees = _collecteur.Collecter(idFacture);
            }
            catch (BRIDATODonneeIntrouvableFactureXException erreur)
            {
                // Only a missing-data exception becomes a result here; any other exception from
                // collection propagates to the caller. The message is built from the exception's
                // invoice because no collected data exists yet.
                var anomalies = new List<BRIDATOAnomalieFactureX>
                {
                    new BRIDATOAnomalieFactureX
                    {
                        Donnee = erreur.Donnee,
                        Message = erreur.Message
                    }
                };

                return new BRIDATOResultatCreationFactureX
                {
                    Profil = profil,
                    Anomalies = anomalies,
                    MessageErreur = BRIDATOValidateurFactureX.ConstruireMessage(erreur.Facture, anomalies)
                };
            }

            return Creer(donnees, profil, envoyerPaLvc, avecXml);
        }

        private BRIDATOResultatCreationFactureX Creer(DonneesFactureX donnees, BRIDATOEnumProfilFactureX profil, bool envoyerPaLvc, bool avecXml)
        {
            BRIDATOCalculFactureX calcul = new BRIDATOCalculFactureX(_options, profil);
            FactureFacturX calcule = calcul.Calculer(donnees, envoyerPaLvc);
            // The checks look at both the computed invoice and the raw collected data, and also
            // take the PA LVC flag into account.
            List<BRIDATOAnomalieFactureX> anomalies = BRIDATOValidateurFactureX.Controler(calcule, donnees, envoyerPaLvc);

            // Xml is filled only when avecXml is true and the anomaly list is empty. For example,
            // Generer with one anomaly returns null Xml together with the message and that
            // anomaly.
            var resultat = new BRIDATOResultatCreationFactureX
            {
                Profil = profil,
                Anomalies = anomalies,
                MessageErreur = BRIDATOValidateurFactureX.ConstruireMessage(donnees, anomalies),
                Xml = avecXml && anomalies.Count == 0 ? Serialiser(BRIDATOConstructeurCii.Construire(calcule)) : null
            };

            return resultat;
        }
        /// <summary>
        /// Static, so a single serializer for the CII type is shared by every instance and every
        /// call.
        /// </summary>
        private static readonly XmlSerializer _serialiseur = new XmlSerializer(typeof(CrossIndustryInvoiceXml));

        private static byte[] Serialiser(CrossIndustryInvoiceXml document)
        {
            // Binds the CII prefixes to their namespaces, so the output uses qdt, ram, rsm, udt
            // and xsi instead of prefixes the serializer would generate.
            var espaces = new XmlSerializerNamespaces();
            espaces.Add("qdt", "urn:un:unece:uncefact:data:standard:QualifiedDataType:100");
            espaces.Add("ram", "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100");
            espaces.Add("rsm", "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100");
            espaces.Add("udt", "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100");
            espaces.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");

            // UTF-8 without a byte order mark, indented, and with the XML declaration kept.
            XmlWriterSettings parametres = new XmlWriterSettings
            {
                Encoding = new UTF8Encoding(false),
                Indent = true,
                OmitXmlDeclaration = false
            };

            using (MemoryStream memoire = new MemoryStream())
            {
                // The writer is disposed before ToArray so that its buffered output has been
                // flushed into the stream.
                using (XmlWriter ecrivain = XmlWriter.Create(memoire, parametres))
                {
                    _serialiseur.Serialize(ecrivain, document, espaces);
                }

                return memoire.ToArray();
            }
        }
    }
}
