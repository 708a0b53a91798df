/*
 * Fills the public rule fields from a JSON object of password-security settings. The JSON
 * constructor walks the object recursively, descending into nested objects and, for each leaf,
 * looking up a public instance field whose name equals the key exactly. Keys with no matching
 * field are skipped.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BRIDATO.DiaClient.Gestion 
{

  public class BRIDATOModeleSecuriteGestionMdp
  {
    //DEBUT_PARAM_REGLES_SECURITE_MDP
    public bool bACTIVE_DIA;
    public bool bOBLIGATOIRE;
    public bool bLONGUEUR_MIN;
    public long iLONGUEUR_MIN;
    public bool bCARACT_ALPHA;
    public bool bCHIFFRE;
    public bool bCARACT_SPE;
    public bool bDELAI;
    public long iNB_JOUR_DELAI;
    public bool bMOT_IDENTIQUE;
    public long iNB_HISTORIQUE;
    public bool bCONNEXION_2FA;
    public long iINTERVALLE_2FA;
    //FIN_PARAM_REGLES_SECURITE_MDP

    public BRIDATOModeleSecuriteGestionMdp()
    {
    }

    public BRIDATOModeleSecuriteGestionMdp(JObject reglesMdpJson)
    {
      ParseJsonRecursive(reglesMdpJson);
    }

    private void ParseJsonRecursive(JToken regles)
    {
      foreach (KeyValuePair<string, JToken> jsonPairRegle in JObject.Parse(regles.ToString()))
      {
        // A token with children is descended into rather than assigned, so a key repeated at two
        // depths sets its field twice, and the later one wins.
        if (jsonPairRegle.Value.HasValues)
        {
          ParseJsonRecursive(jsonPairRegle.Value);
        }
        else
        {
          SetValue(jsonPairRegle.Key, jsonPairRegle.Value);
        }
      }
    }

    private void SetValue(string cle, JToken valeur)
    {
      /* 
        cf définition de la rubrique PARAM_REGLES_SECURITE_MDP de l'analyse FB10_SECURITE_GESTION_MDP
      */
      FieldInfo fieldRegle = GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).ToList().Where(T => T.Name == cle).FirstOrDefault();
      if(fieldRegle != null)
      {
        // The converted value must be assignable to the field's type, or reflection's SetValue
        // throws.
        fieldRegle.SetValue(this, valeur.ToObject<dynamic>());
      }
    }
  }
}
