using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ProxyWdl.Tests
{
    /// <summary>
    /// Un rendez-vous du planning en texte iCalendar (heures en UTC).
    /// </summary>
    [TestClass()]
    public class ProxyPlanningTests
    {
        [TestMethod()]
        public void getICSFromPLAIDTest()
        {
            var b = new BaseDiaClient();
            try
            {
                b.Execute("INSERT INTO PLANNING (PLA_ID, PLA_DATE_DEB, PLA_HEURE_DEB, PLA_DATE_FIN, PLA_HEURE_FIN, PLA_OBJET, PLA_LIEU)"
                    + " VALUES (7, '20250102', '0900', '20250102', '1030', 'Bilan annuel', 'Cabinet');"
                    + "INSERT INTO PLANNING_COLLAB (PLA_ID, COL_CODE, PLACOL_B_CONFIRME) VALUES (7, @c, 1)", ("@c", BaseDiaClient.Collab));
                var proxy = new ProxyPlanning(BaseDiaClient.User, BaseDiaClient.Pass, BaseDiaClient.Serveur, b.Nom);

                string ics = proxy.getICSFromPLAID(7);
                StringAssert.StartsWith(ics, "BEGIN:VCALENDAR");
                StringAssert.Contains(ics, "X-WR-CALNAME:Calendrier de Paul Martin");
                StringAssert.Contains(ics, "DTSTART:" + new DateTime(2025, 1, 2, 9, 0, 0, DateTimeKind.Local).ToUniversalTime().ToString("yyyyMMddTHHmmssZ"));
                StringAssert.Contains(ics, "DTEND:" + new DateTime(2025, 1, 2, 10, 30, 0, DateTimeKind.Local).ToUniversalTime().ToString("yyyyMMddTHHmmssZ"));
                StringAssert.Contains(ics, "LOCATION:Cabinet");
                StringAssert.Contains(ics, "UID:7@localhost");
                StringAssert.Contains(ics, "SUMMARY:Bilan annuel");
                StringAssert.Contains(ics, "ATTENDEE;CUTYPE=INDIVIDUAL;ROLE=REQ-PARTICIPANT;PARTSTAT=ACCEPTED;CN=Paul Martin:MAILTO:paul.martin@cabinet.test");
                Assert.AreEqual("", proxy.getICSFromPLAID(8));
                proxy.Quit();
            }
            finally
            {
                b.Supprime();
            }
        }
    }
}
