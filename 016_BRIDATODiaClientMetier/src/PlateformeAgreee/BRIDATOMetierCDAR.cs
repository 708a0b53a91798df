/*
 * Builds a CDAR acknowledgement XML file for one invoice status change and returns its bytes along
 * with a generated file name. GenererFichierCdar reads the current Paris time once and uses the
 * status to choose routing codes and which side (seller or buyer) is the sender. It then fills the
 * CdarXml model with a context, a header holding the issuer and recipient parties, and an
 * acknowledgement, adding an amount or dispute block for some statuses before handing the model to
 * SerialiserCdar. ObtenirLibelleStatut supplies the status label and GetParisTimeZone the clock
 * zone. No state is kept between calls, so each call stands alone.
 */
using System.Collections.Generic;
using System.IO;
using System;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums.Facture;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Cdar;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee {
    public class BRIDATOMetierCDAR {
        /// <summary>
        /// Each call reads the clock and a new Guid, so two calls with the same input return
        /// different file names.
        /// </summary>
        public (byte[] FichierCdar, string NomFichier) GenererFichierCdar(InformationFactureCDAR param) {
            // This single reading feeds the file name, the document ID and every issue and receipt
            // date in the XML, so all of them agree. If neither Paris zone ID is found, the value
            // is plain UTC.
            DateTime now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, GetParisTimeZone());
            string formattedTimestamp = now.ToString("yyyyMMddHHmmss");
            // Only the date part of DateFacture is kept, with no time zone conversion, and it is
            // written with format code 102.
            string formattedIssueDate = param.DateFacture.ToString("yyyyMMdd");
            // The enum's numeric value goes into the file name, the document ID and
            // ProcessConditionCode, while processCondition carries the text label.
            int processConditionCode = (int)param.Statut;
            // EnLitige gets a fixed label; other statuses use their Description attribute or,
            // failing that, their enum name.
            string processCondition = ObtenirLibelleStatut(param.Statut);

            // Détermination des paramètres de routage selon le statut
            string qualifier = "SE";
            // These starting values stay in effect for any status not matched below, and they are
            // identical to what the Encaissee branch sets.
            string typeCode = "23";
            string statusCode = "47";
            string senderRole = "BY";
            // In every branch below, senderSiret becomes the seller SIRET exactly when senderRole
            // becomes SE, and stays the buyer SIRET otherwise.
            string senderSiret = param.SiretAcheteur;

            // Only Deposee, RecuePlateforme and MiseADisposition use qualifier WK with type 305,
            // and they differ only in status code and sender side. For example, Deposee sets
            // senderRole SE and the seller SIRET, so the recipient party below takes the seller's
            // name and routing.
            if (param.Statut == BRIDATOEnumStatutFacture.Deposee) {
                qualifier = "WK";
                typeCode = "305";
                statusCode = "10";
                senderRole = "SE"; // L'émetteur devient Seller
                senderSiret = param.SiretVendeur;
            }
            else if (param.Statut == BRIDATOEnumStatutFacture.RecuePlateforme) {
                qualifier = "WK";
                typeCode = "305";
                statusCode = "43";
                senderRole = "BY"; // L'émetteur devient Buyer
            }
            else if (param.Statut == BRIDATOEnumStatutFacture.MiseADisposition) {
                qualifier = "WK";
                typeCode = "305";
                statusCode = "48";
                senderRole = "BY"; // L'émetteur devient Buyer
            }
            else if (param.Statut == BRIDATOEnumStatutFacture.PriseEnCharge) {
                // PriseEnCharge, Aprouvee, EnLitige, Refusee and PaiementTransmis all use
                // qualifier BY, type 23 and the seller as sender, differing only in status code.
                qualifier = "BY";
                typeCode = "23";
                statusCode = "45";
                senderRole = "SE"; // Le vendeur est l'émetteur
                senderSiret = param.SiretVendeur;
            }
            else if (param.Statut == BRIDATOEnumStatutFacture.Aprouvee) {
                qualifier = "BY";
                typeCode = "23";
                statusCode = "1";
                senderRole = "SE"; // Le vendeur est l'émetteur
                senderSiret = param.SiretVendeur;
            }
            else if (param.Statut == BRIDATOEnumStatutFacture.EnLitige) {
                qualifier = "BY";
                typeCode = "23";
                statusCode = "46";
                senderRole = "SE"; // Le vendeur est l'émetteur
                senderSiret = param.SiretVendeur;
            }
            else if (param.Statut == BRIDATOEnumStatutFacture.Refusee) {
                qualifier = "BY";
                typeCode = "23";
                statusCode = "50";
                senderRole = "SE"; // Le vendeur est l'émetteur
                senderSiret = param.SiretVendeur;
            }
            else if (param.Statut == BRIDATOEnumStatutFacture.PaiementTransmis) {
                qualifier = "BY";
                typeCode = "23";
                statusCode = "47";
                senderRole = "SE"; // Le vendeur est l'émetteur
                senderSiret = param.SiretVendeur;
            }
            else if (param.Statut == BRIDATOEnumStatutFacture.Encaissee) {
                // Encaissee pairs qualifier SE with senderRole BY, so the envelope issuer is the
                // seller while the recipient party is built from the buyer's data.
                qualifier = "SE";
                typeCode = "23";
                statusCode = "47";
                senderRole = "BY"; // Le vendeur (SE) envoie au buyer (BY)
                               // senderSiret reste SiretAcheteur
            }

            // Raison sociale et routage de la partie selon le rôle retenu
            bool isVendeurSender = (senderRole == "SE");
            // senderRole chooses which side's name, routing URI and routing scheme fill the main
            // recipient party: SE picks the seller fields, anything else picks the buyer fields.
            string recipientName = isVendeurSender ? param.RaisonSocialVendeur : param.RaisonSocialAcheteur;
            string recipientURI = isVendeurSender ? param.RoutageVendeur : param.RoutageAcheteur;
            string recipientScheme = isVendeurSender ? param.SchemeRoutageVendeur : param.SchemeRoutageAcheteur;

            // Si routage vide, utiliser SIRET standard
            if (string.IsNullOrWhiteSpace(recipientURI)) {
                // With an empty routing, the party is addressed by senderSiret under scheme 0225,
                // and any scheme given for that side is replaced as well.
                recipientURI = senderSiret;
                recipientScheme = "0225";
            }

            // Sécurité : s'assurer que le scheme n'est jamais vide (requis par PDP)
            if (string.IsNullOrWhiteSpace(recipientScheme)) {
                // After these two checks, recipientScheme is never null or blank. recipientURI can
                // still be null if senderSiret is null.
                recipientScheme = "0225";
            }

            // Ajustement du SIRET pour l'enveloppe selon le rôle
            string? senderGlobalId = (qualifier == "SE") ? param.SiretVendeur :
                                     (qualifier == "BY") ? param.SiretAcheteur : null;
            // Like senderGlobalId above, the issuer follows qualifier, not senderRole: SE gives
            // the seller, BY the buyer, and WK gives null. That removes the issuer's GlobalID in
            // the XML, leaves it without a name, and makes the file name fall back to the seller
            // SIRET.
            string? senderName = (qualifier == "SE") ? param.RaisonSocialVendeur :
                                 (qualifier == "BY") ? param.RaisonSocialAcheteur : null;

            // PPF/PDP : type d'échange
            bool isPPF = param.PourPpf;
            // isPPF also controls whether Context.BusinessProcess is set (only when false) and
            // whether a third recipient party is appended.
            string guidelineId = isPPF ? "urn.cpro.gouv.fr:1p0:CDV:einvoicingF2" : "urn.cpro.gouv.fr:1p0:CDV:invoice";

            // Générer le nom de fichier :
            // [SIRET]_[NumeroFacture]_CDV_[CodeStatut]_[YYYYMMDD_HHMMSS]_[correlatif6]
            string siretForName = senderGlobalId ?? param.SiretVendeur;
            // This copy of the timestamp has an underscore between date and time, unlike
            // formattedTimestamp, which is used inside the XML and the ID.
            string timestampForName = now.ToString("yyyyMMdd_HHmmss");
            // Six hex digits from a fresh Guid reduce the chance that two files built in the same
            // second for the same invoice and status share a name.
            string correlatifAlea = Guid.NewGuid().ToString("N").Substring(0, 6); // 6 caractères hexa pour l'unicité
            // Slashes, backslashes and spaces are replaced so the number fits in a file name: "FA
            // 12/3" becomes "FA_12-3", and a null number becomes "SANS_NUMERO".
            string numeroFactureClean = param.NumeroFacture?.Replace("/", "-").Replace("\\", "-").Replace(" ", "_") ?? "SANS_NUMERO";

            // The result looks like SIRET_FA_12-3_CDV_code_yyyyMMdd_HHmmss_abc123, plus "_PPF" for
            // PPF exchanges; the ".xml" extension is added only in the returned tuple.
            string fileName = $"{siretForName}_{numeroFactureClean}_CDV_{processConditionCode}_{timestampForName}_{correlatifAlea}{(isPPF ? "_PPF" : "")}";

            // Formater l'ID selon XP Z12-012
            string id = $"{param.NumeroFacture}_{processConditionCode}_{formattedTimestamp}#{param.TypeDocumentOrigine}_{formattedIssueDate}";

            // Construire les TradeParty pour RecipientTradeParties
            var recipientTradeParties = new List<TradeParty> {
                new TradeParty {
                    // The main party's GlobalID is always senderSiret under scheme 0002, whatever
                    // routing scheme was chosen for its URI.
                    GlobalID = new GlobalID {
                        SchemeID = "0002",
                        Value = senderSiret
                    },
                    Name = recipientName,
                    RoleCode = senderRole,
                    URIUniversalCommunication = new URIUniversalCommunication {
                        URIID = new URIID {
                            SchemeID = recipientScheme,
                            Value = recipientURI
                        }
                    }
                }
            };

            // Seller - Inclus si recevant de la plateforme (statuts RecuePlateforme ou MiseADisposition)
            if (param.Statut == BRIDATOEnumStatutFacture.RecuePlateforme || param.Statut == BRIDATOEnumStatutFacture.MiseADisposition) {
                // Inserting at index 0 puts the seller ahead of the main party. With a PPF
                // exchange as well, the list ends up as seller, main party, then the PPF party.
                recipientTradeParties.Insert(0, new TradeParty {
                    GlobalID = new GlobalID {
                        SchemeID = "0002",
                        Value = param.SiretVendeur
                    },
                    Name = param.RaisonSocialVendeur,
                    RoleCode = "SE"
                    // Note: URIUniversalCommunication n'est pas fourni pour le Seller dans ce contexte
                });
            }

            // PPF/PDP - Inclure seulement pour PPF
            if (isPPF) {
                // This party is appended last, so it follows the main party and, when present, the
                // seller.
                recipientTradeParties.Add(new TradeParty {
                    GlobalID = new GlobalID {
                        SchemeID = "0238",
                        Value = "9998"
                    },
                    Name = "PPF",
                    RoleCode = "DFH"
                });
            }

            // Document.ID uses the raw NumeroFacture (a null number gives an empty first segment),
            // while Document.Name uses the cleaned one. The inner issuer is always the seller
            // SIRET, regardless of status or qualifier.
            var cdar = new CdarXml {
                Context = new ExchangedDocumentContext {
                    BusinessProcess = !isPPF ? new DocumentContextParameter {
                        ID = "REGULATED"
                    } : null,
                    Guideline = new DocumentContextParameter {
                        ID = guidelineId
                    }
                },
                Document = new ExchangedDocument {
                    ID = id,
                    Name = fileName,
                    IssueDateTime = new DateTimeStringNode {
                        DateTimeString = new DateStringValue {
                            Format = "204",
                            Value = formattedTimestamp
                        }
                    },
                    SenderTradeParty = new TradeParty {
                        RoleCode = "WK"
                    },
                    IssuerTradeParty = new TradeParty {
                        GlobalID = senderGlobalId != null ? new GlobalID {
                            SchemeID = "0002",
                            Value = senderGlobalId
                        } : null,
                        Name = senderName,
                        RoleCode = qualifier
                    },
                    RecipientTradeParties = recipientTradeParties
                },
                Acknowledgement = new AcknowledgementDocument {
                    MultipleReferencesIndicator = new IndicatorNode {
                        Indicator = "false"
                    },
                    TypeCode = typeCode,
                    IssueDateTime = new DateTimeStringNode {
                        DateTimeString = new DateStringValue {
                            Format = "204",
                            Value = formattedTimestamp
                        }
                    },
                    ReferenceReferencedDocument = new ReferenceReferencedDocument {
                        IssuerAssignedID = param.NumeroFacture,
                        StatusCode = statusCode,
                        TypeCode = param.TypeDocumentOrigine,
                        ReceiptDateTime = new DateTimeStringNode {
                            DateTimeString = new DateStringValue {
                                Format = "204", // YYYYMMDDHHMMSS
                                Value = formattedTimestamp
                            }
                        },
                        FormattedIssueDateTime = new FormattedDateTimeNode {
                            DateTimeString = new DateStringValue {
                                Format = "102", // YYYYMMDD
                                Value = formattedIssueDate
                            }
                        },
                        ProcessConditionCode = processConditionCode.ToString(),
                        ProcessCondition = processCondition,
                        IssuerTradeParty = new TradeParty {
                            GlobalID = new GlobalID {
                                SchemeID = "0002",
                                Value = param.SiretVendeur
                            }
                        }
                    }
                }
            };

            // Ajouter les informations de paiement ou financières selon le statut
            if (param.Statut == BRIDATOEnumStatutFacture.Encaissee) {
                // Encaissée : envoyer MEN (montant encaissé) + TVA si disponible
                if (param.MontantFinancier.HasValue) {
                    // MEN is sent only when the amount is present; the VAT rate is optional. If
                    // the amount is missing, no status block is written.
                    cdar.Acknowledgement.ReferenceReferencedDocument.SpecifiedDocumentStatus = new SpecifiedDocumentStatus {
                        SpecifiedDocumentCharacteristic = new SpecifiedDocumentCharacteristic {
                            TypeCode = "MEN", // Montant net encaissé
                            ValueChangedIndicator = new IndicatorStringNode {
                                IndicatorString = "false" // Facultatif
                            },
                            ValueAmount = new ValueAmount {
                                CurrencyID = "EUR",
                                Value = param.MontantFinancier.Value.ToString("0.00", CultureInfo.InvariantCulture)
                            },
                            ValuePercent = param.TauxTva?.ToString("0.00", CultureInfo.InvariantCulture) // Taux TVA
                        },
                        SequenceNumeric = 1
                    };
                }
            }
            else if (param.Statut == BRIDATOEnumStatutFacture.PaiementTransmis) {
                // Paiement Transmis : envoyer le montant payé et la date de paiement
                if (param.MontantFinancier.HasValue) {
                    // The MPA block is written only when MontantFinancier has a value. Its date
                    // comes from DatePaiement, or from the current UTC date when that is null.
                    cdar.Acknowledgement.ReferenceReferencedDocument.SpecifiedDocumentStatus = new SpecifiedDocumentStatus {
                        SpecifiedDocumentCharacteristic = new SpecifiedDocumentCharacteristic {
                            TypeCode = "MPA", // Montant payé
                            ValueChangedIndicator = new IndicatorStringNode {
                                IndicatorString = "false"
                            },
                            ValueAmount = new ValueAmount {
                                CurrencyID = "EUR",
                                Value = param.MontantFinancier.Value.ToString("0.00", CultureInfo.InvariantCulture)
                            },
                            ValueDateTime = new DateTimeStringNode {
                                DateTimeString = new DateStringValue {
                                    Format = "102", // YYYYMMDD
                                    Value = (param.DatePaiement ?? DateTime.UtcNow).ToString("yyyyMMdd")
                                }
                            }
                        },
                        SequenceNumeric = 1
                    };
                }
            }
            else if (param.Statut == BRIDATOEnumStatutFacture.EnLitige || param.Statut == BRIDATOEnumStatutFacture.Refusee) {
                // Vérifier si les informations de litige sont fournies
                if (param.Litige != null) {
                    // EnLitige ou Refusée : envoyer motif et action attendue
                    cdar.Acknowledgement.ReferenceReferencedDocument.SpecifiedDocumentStatus = new SpecifiedDocumentStatus {
                        ReasonCode = param.Litige.CodeMotif, // Code motif de rejet
                        Reason = "",
                        RequestedActionCode = param.Litige.CodeActionAttendue, // Action attendue
                        RequestedAction = param.Litige.ActionAttendue,
                        SequenceNumeric = 1,
                        IncludedNote = new IncludedNote {
                            Content = param.Litige.Motif
                        }
                    };
                }
            }

            // The model is complete at this point. Amounts are formatted with "0.00" in invariant
            // culture, so 1234.5 becomes "1234.50" with a dot in any locale.
            var finalCdarXml = SerialiserCdar(cdar);

            // The byte array is returned unchanged; writing it to disk or sending it is left to
            // the caller.
            return (finalCdarXml, fileName + ".xml");
        }

        /// <summary>
        /// Obtient le libellé en français du statut de la facture à partir de la description de l'enum.
        /// </summary>
        /// <param name="statut">Statut de la facture</param>
        /// <returns>Libellé du statut</returns>
        private string ObtenirLibelleStatut(BRIDATOEnumStatutFacture statut) {
            // Exception pour EnLitige qui doit être envoyé comme "En_litige"
            if (statut == BRIDATOEnumStatutFacture.EnLitige) {
                // This check runs before the attribute lookup, so EnLitige never uses its
                // Description text.
                return "En_litige";
            }

            // GetField finds a field only for a named enum member. A value cast from an undefined
            // number gives a numeric ToString, such as "99", and no field.
            var fieldInfo = statut.GetType().GetField(statut.ToString());
            // In that case the numeric text itself is returned as the label.
            if (fieldInfo == null) {
                return statut.ToString();
            }

            // Récupérer l'attribut Description
            var descriptionAttribute = (DescriptionAttribute?)Attribute.GetCustomAttribute(fieldInfo, typeof(DescriptionAttribute));
            // Only the first DescriptionAttribute is read. A member without one falls through to
            // its enum name.
            if (descriptionAttribute != null) {
                return descriptionAttribute.Description;
            }

            // Si pas de Description, retourner le nom par défaut
            return statut.ToString();
        }

        private byte[] SerialiserCdar(CdarXml cdar) {
            // A new serializer is built on each call; the element layout comes from the attributes
            // on CdarXml and its member types.
            var serializer = new XmlSerializer(typeof(CdarXml));

            // Définir tous les namespaces utilisés
            var ns = new XmlSerializerNamespaces();
            // These four prefixes are declared so the serializer writes rsm, ram, udt and qdt
            // instead of generated prefixes.
            ns.Add("rsm", "urn:un:unece:uncefact:data:standard:CrossDomainAcknowledgementAndResponse:100");
            ns.Add("ram", "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100");
            ns.Add("udt", "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100");
            ns.Add("qdt", "urn:un:unece:uncefact:data:standard:QualifiedDataType:100");

            // Configurer les paramètres XML
            var settings = new XmlWriterSettings {
                Encoding = new UTF8Encoding(false),
                Indent = true,
                OmitXmlDeclaration = false
            };

            // The returned array is the content of memoryStream, written as UTF-8 without a byte
            // order mark, indented, and with an XML declaration.
            using (var memoryStream = new MemoryStream())
            using (var writer = XmlWriter.Create(memoryStream, settings)) {
                serializer.Serialize(writer, cdar, ns);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Tries the Windows zone ID, then the IANA ID, then UTC. Only TimeZoneNotFoundException
        /// from the first lookup leads to the second one.
        /// </summary>
        private static TimeZoneInfo GetParisTimeZone() {
            try {
                // Windows TimeZone ID (Heure de Paris)
                return TimeZoneInfo.FindSystemTimeZoneById("Romance Standard Time");
            }
            catch (TimeZoneNotFoundException) {
                // Si non trouvé, essayer sur Linux/Mac avec l'identifiant IANA
                try {
                    // Any exception from this lookup ends in UTC, so timestamps are then written
                    // in UTC with no marker in the output.
                    return TimeZoneInfo.FindSystemTimeZoneById("Europe/Paris");
                }
                catch (Exception) {
                    // En dernier recours, utiliser UTC si aucun fuseau horaire n'est trouvable
                    return TimeZoneInfo.Utc;
                }
            }
        }
    }
}
