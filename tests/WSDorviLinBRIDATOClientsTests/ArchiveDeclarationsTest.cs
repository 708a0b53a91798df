/*
 * Checks two directions of the archive search contract. The search form must serialize the way the
 * declaration service expects, with camel-case names, enumerations as text and unset fields left
 * out. A service reply must deserialize into the archive contracts, including the state and
 * teleprocedure enumerations, a date with an offset and the nested deposit data.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Newtonsoft.Json;
using WSDorviLinBRIDATOClients.ArchiveContracts;
using WSDorviLinBRIDATOClients.TeleprocedureContracts;

namespace WSDorviLinBRIDATOClientsTests
{
    [TestClass]
    public class ArchiveDeclarationsTest
    {
        // Le formulaire de recherche des archives de déclarations part au format du service
        // (énumérations en texte, champs vides omis) et sa réponse se relit dans les contrats.
        [TestMethod]
        public void RechercheArchivesDeclarations_FormulaireEtReponseAuFormatDuService()
        {
            var formulaire = new RestArchiveDeclarationSearchForm { Siren = "123456789", Teleprocedures = new List<Teleprocedures> { Teleprocedures.TVA } };
            // The expected string must match exactly, so field order, name case and leaving out
            // null fields all count; any extra non-null property would fail it.
            Assert.AreEqual("{\"siren\":\"123456789\",\"teleprocedures\":[\"TVA\"]}", JsonConvert.SerializeObject(formulaire));

            var reponse = JsonConvert.DeserializeObject<RestArchiveDeclarationList>(
                "{\"total\":1,\"count\":1,\"archives\":[{\"archiveId\":\"A1\",\"state\":\"WARNING\",\"teleprocedure\":\"TVA\"," +
                "\"periodStartDate\":\"2024-01-01T00:00:00+01:00\",\"deposit\":{\"adsNumber\":\"ADS42\",\"method\":\"EDI\"}}]}");
            // Single fails if the reply holds no archive or more than one.
            var archive = reponse.Archives.Single();
            Assert.AreEqual(1, reponse.Total);
            Assert.AreEqual(RestArchiveDeclarationBasicState.WARNING, archive.State);
            Assert.AreEqual(RestArchiveDeclarationBasicTeleprocedure.TVA, archive.Teleprocedure);
            // PeriodStartDate is nullable and is read through Value.
            Assert.AreEqual(2024, archive.PeriodStartDate.Value.Year);
            Assert.AreEqual("ADS42", archive.Deposit.AdsNumber);
        }
    }
}
