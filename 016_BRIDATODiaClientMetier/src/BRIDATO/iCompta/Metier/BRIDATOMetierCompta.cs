/*
 * Reads accounting entries whose ECR_GED starts with 'PANIERE;', using the connection that cnxDia
 * gives for its current address, and returns each entry's numeric suffix with its task code.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Security;

namespace BRIDATO.iCompta.Metier
{
    public class BRIDATOMetierCompta : BRIDATO.SQL.BRIDATOMetier
    {
        protected BRIDATO.DiaClient.Metier.BRIDATOBddDiaClientCnx cnxDia;
        protected BRIDATO.SQL.BRIDATOBddCnx cnxCommun;

        public BRIDATOMetierCompta(BRIDATO.DiaClient.Metier.BRIDATOBddDiaClientCnx _cnx)
        {
            cnxDia = _cnx;
            cnxCommun = cnxDia.getConnexionIComptaCommun();
            // The working connection cnx is taken for cnxDia's current address, and
            // getinfofromEcriture returns an empty array when it is null.
            cnx = cnxDia.getConnexionICompta(cnxDia.adresseEnCours);
        }

        ~BRIDATOMetierCompta()
        {
        }

        public EcriturePaniere[] getinfofromEcriture()
        {
            if (cnx == null) return new EcriturePaniere[0] ;          
            List<EcriturePaniere> result = new List<EcriturePaniere>();
            using (BRIDATO.SQL.ACDSQL reader = new BRIDATO.SQL.ACDSQL(cnx))
            {
                
                // SUBSTRING from position 9 drops the 8-character prefix, so 'PANIERE;123' gives
                // '123'. The left join keeps entries that have no tache row.
                string query = @"SELECT SUBSTRING(ECR_GED,9), TA_CODE from ecriture left join tache using ( ecr_code) WHERE LEFT(ECR_GED,8) = 'PANIERE;' ";         
 

                 // If the query fails, the empty list is returned.
                 if (reader.Exec(query))
                {
                    while (reader.Suivant())
                    {

                        EcriturePaniere eco = new EcriturePaniere();
                        // long.Parse throws if the suffix is not a whole number.
                        eco.pdocid = long.Parse(reader.Col(0));
                        eco.tachecode= reader.Col(1);
                        result.Add(eco);
                    }
                }
                
            }
            return result.ToArray();
        }

        public class EcriturePaniere
        {
            public Int64 pdocid;
            public string tachecode;
        }
    }
}
