/*
 * Reads missions and prestations for internal management through the inherited connection.
 * getPrestations merges the full prestation catalogue with the prestations linked to one mission,
 * flags the linked ones and puts them first.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Metier
{
  //Classe dediée à la gestion de la partie interne , gestion des missions et des prestations
  public class BRIDATOMetierGestionInterne : BRIDATOMetierDia
  {
    public BRIDATOMetierGestionInterne(BRIDATOBddDiaClientCnx cnx) : base(cnx)
    { }

    public Gestion.BRIDATOEnrMission[] getMissions(long adrid, string exocode = "")
    {
      return new Gestion.BRIDATOTableMission(cnx).getMissions(adrid, exocode, "");
    }

    public class Prestation {
      public Gestion.BRIDATOEnrPrestation prestation;
      public bool onmission;
      public Prestation(Gestion.BRIDATOEnrPrestation prestation, bool onmission = false) {
        this.prestation = prestation;
        this.onmission = onmission;
      }
    }

    public Prestation[] getPrestations(long missid = 0)
    {
      List<Prestation> liste = new List<Prestation>(new Gestion.BRIDATOTablePrestation(cnx).enregistrements.Select(T =>  new Prestation(T, false)));
      if (missid != 0)
      {
        var prestations = new Gestion.BRIDATOTableMissprest(cnx).recupPrestations(missid);
        for(int i=0;i <prestations.Length; i++) {
          var prestation = prestations[i];
          // Matching is by sCode; if the catalogue holds duplicate codes only the first is
          // flagged, and a mission prestation missing from the catalogue is appended already
          // flagged.
          var dansListe = liste.Where(T => T.prestation.sCode == prestation.sCode).ToArray();
          if (dansListe.Length > 0) {
            dansListe[0].onmission = true;
          } else {
            Prestation prst = new Prestation(prestation, true);
            liste.Add(prst);
          }

        }
        
      }
      // OrderBy puts false before true, so flagged entries (key false) come first; the sort is
      // stable, so each group keeps catalogue order. Example: catalogue A, B, C with B on the
      // mission gives B, A, C.
      return liste.OrderBy(T => !T.onmission ).ToArray();
    }

    public Gestion.BRIDATOEnrPrestation getPrestation(string code)
    {
      return new Gestion.BRIDATOTablePrestation(cnx).SelectUnEnregistrement(code);
    }



  }
}
