/*
 * Declares one holder class per table. Each holds static RubriqueSecurite instances built from two
 * strings: the enclosing class name and the field's own name. Callers reach an item as
 * Class.FIELD; for example, TEMPS.COL_CODE yields the object created from "TEMPS" and "COL_CODE".
 * The classes hold no instance state and never call each other, and they share only the
 * RubriqueSecurite type. The instances come from C# static field initialization, so all of a
 * class's items are created together when any of its fields is first read. The same objects are
 * returned on later reads unless a field is reassigned.
 */
namespace BRIDATO.DiaClient.Gestion.Securite
{
  /// <summary>
  /// Every member is static and the constructor is empty, so creating a PLANNING instance adds
  /// nothing. Static fields are reached only through the class name.
  /// </summary>
  public class PLANNING
  {
    /// <summary>
    /// The body is empty; the RubriqueSecurite objects come from the static initializers below, not
    /// from this constructor.
    /// </summary>
    public PLANNING()
    {
    }

    /// <summary>
    /// Each initializer passes "PLANNING" first and a string equal to the field name second. A new
    /// field must follow both rules. Renaming a field leaves its string unchanged, so the two must
    /// be edited together.
    /// </summary>
    public static RubriqueSecurite PLA_DATE_CREATION = new RubriqueSecurite("PLANNING", "PLA_DATE_CREATION");
    /// <summary>
    /// The fields are static but not readonly: each holds one object shared by all callers, and
    /// assigning a new RubriqueSecurite to it anywhere changes what every later reader gets.
    /// </summary>
    public static RubriqueSecurite PLA_DUREE = new RubriqueSecurite("PLANNING", "PLA_DUREE");
    public static RubriqueSecurite PLA_HEURE_FIN = new RubriqueSecurite("PLANNING", "PLA_HEURE_FIN");
    public static RubriqueSecurite PLA_DATE_FIN = new RubriqueSecurite("PLANNING", "PLA_DATE_FIN");
    public static RubriqueSecurite PLA_HEURE_DEB = new RubriqueSecurite("PLANNING", "PLA_HEURE_DEB");
    public static RubriqueSecurite PLA_B_PRIVE = new RubriqueSecurite("PLANNING", "PLA_B_PRIVE");
    public static RubriqueSecurite PLA_B_ENVOYE_DANS_PAIE = new RubriqueSecurite("PLANNING", "PLA_B_ENVOYE_DANS_PAIE");
    public static RubriqueSecurite PLA_DATE_DEB = new RubriqueSecurite("PLANNING", "PLA_DATE_DEB");
    public static RubriqueSecurite PLA_ID = new RubriqueSecurite("PLANNING", "PLA_ID");
    public static RubriqueSecurite PLA_MEMO = new RubriqueSecurite("PLANNING", "PLA_MEMO");
    public static RubriqueSecurite PLA_LIEU = new RubriqueSecurite("PLANNING", "PLA_LIEU");
    public static RubriqueSecurite PLA_OBJET = new RubriqueSecurite("PLANNING", "PLA_OBJET");
    public static RubriqueSecurite PLA_HEURE_CREATION = new RubriqueSecurite("PLANNING", "PLA_HEURE_CREATION");
    /// <summary>
    /// COL_CODE_CREATEUR and COL_CODE_MODIF lack the PLA_ prefix yet are still created with
    /// "PLANNING". The first argument, not the name prefix, ties an item to its class.
    /// </summary>
    public static RubriqueSecurite COL_CODE_CREATEUR = new RubriqueSecurite("PLANNING", "COL_CODE_CREATEUR");
    /// <summary>
    /// CATEG_CODE, TACHE_CODE and ADR_ID reuse names found in other classes here.
    /// PLANNING.CATEG_CODE is built from ("PLANNING", "CATEG_CODE") and PRESTATION.CATEG_CODE from
    /// ("PRESTATION", "CATEG_CODE"), so they are two distinct objects and the class qualifier picks
    /// which one.
    /// </summary>
    public static RubriqueSecurite CATEG_CODE = new RubriqueSecurite("PLANNING", "CATEG_CODE");
    public static RubriqueSecurite TACHE_CODE = new RubriqueSecurite("PLANNING", "TACHE_CODE");
    public static RubriqueSecurite ADR_ID = new RubriqueSecurite("PLANNING", "ADR_ID");
    public static RubriqueSecurite PLA_B_CONFIRME = new RubriqueSecurite("PLANNING", "PLA_B_CONFIRME");
    public static RubriqueSecurite PLA_DATEHEURE_MODIF = new RubriqueSecurite("PLANNING", "PLA_DATEHEURE_MODIF");
    /// <summary>
    /// Static initializers run in the order written, top to bottom. No initializer here reads
    /// another field, so reordering the list changes no value.
    /// </summary>
    public static RubriqueSecurite COL_CODE_MODIF = new RubriqueSecurite("PLANNING", "COL_CODE_MODIF");

  }

  /// <summary>
  /// Built the same way as PLANNING, with "PRESTATION" as every first argument; the empty
  /// constructor likewise touches no static field.
  /// </summary>
  public class PRESTATION
  {
    public PRESTATION()
    {
    }

    /// <summary>
    /// The list is neither alphabetical nor grouped by prefix, so search for an existing name
    /// before adding one. C# rejects a second field with the same name, but the same string under a
    /// different field name would compile and create a second item for it.
    /// </summary>
    public static RubriqueSecurite VENTPREST_CODE = new RubriqueSecurite("PRESTATION", "VENTPREST_CODE");
    public static RubriqueSecurite PREST_TEXTE1 = new RubriqueSecurite("PRESTATION", "PREST_TEXTE1");
    public static RubriqueSecurite PREST_I_TYPE_UNITE_TPS = new RubriqueSecurite("PRESTATION", "PREST_I_TYPE_UNITE_TPS");
    public static RubriqueSecurite PREST_M_FRAIS_TAUX_TVA = new RubriqueSecurite("PRESTATION", "PREST_M_FRAIS_TAUX_TVA");
    public static RubriqueSecurite PREST_CPT_FRAIS_VENTIL = new RubriqueSecurite("PRESTATION", "PREST_CPT_FRAIS_VENTIL");
    public static RubriqueSecurite PREST_HONO_I_DEF = new RubriqueSecurite("PRESTATION", "PREST_HONO_I_DEF");
    public static RubriqueSecurite PREST_RUB_PAIE = new RubriqueSecurite("PRESTATION", "PREST_RUB_PAIE");
    public static RubriqueSecurite PREST_B_CLASSOBLIGATION = new RubriqueSecurite("PRESTATION", "PREST_B_CLASSOBLIGATION");
    public static RubriqueSecurite PREST_CPT_FRAIS_TVA = new RubriqueSecurite("PRESTATION", "PREST_CPT_FRAIS_TVA");
    public static RubriqueSecurite PREST_B_CLASSAFFECTABLE = new RubriqueSecurite("PRESTATION", "PREST_B_CLASSAFFECTABLE");
    public static RubriqueSecurite PREST_B_CLASSNONAFFECTABLE = new RubriqueSecurite("PRESTATION", "PREST_B_CLASSNONAFFECTABLE");
    /// <summary>
    /// FAM2_CODE, FAM1_CODE, QUALIF_CODE, TVAPREST_CODE, VENTPREST_CODE, CATEG_CODE and TACHE_CODE
    /// lack the PREST_ prefix but are still created with "PRESTATION" as first argument.
    /// </summary>
    public static RubriqueSecurite FAM2_CODE = new RubriqueSecurite("PRESTATION", "FAM2_CODE");
    public static RubriqueSecurite PREST_B_CLASSFRAISKM = new RubriqueSecurite("PRESTATION", "PREST_B_CLASSFRAISKM");
    public static RubriqueSecurite PREST_B_CLASSFRAIS = new RubriqueSecurite("PRESTATION", "PREST_B_CLASSFRAIS");
    public static RubriqueSecurite PREST_B_CLASSSTRAITANCE = new RubriqueSecurite("PRESTATION", "PREST_B_CLASSSTRAITANCE");
    public static RubriqueSecurite PREST_B_CLASSCHARGE = new RubriqueSecurite("PRESTATION", "PREST_B_CLASSCHARGE");
    public static RubriqueSecurite PREST_MEMO_LIBELLE = new RubriqueSecurite("PRESTATION", "PREST_MEMO_LIBELLE");
    public static RubriqueSecurite QUALIF_CODE = new RubriqueSecurite("PRESTATION", "QUALIF_CODE");
    public static RubriqueSecurite PREST_B_CHANCELLERIE = new RubriqueSecurite("PRESTATION", "PREST_B_CHANCELLERIE");
    public static RubriqueSecurite PREST_MEMO_PRVCALCULLIBELLE = new RubriqueSecurite("PRESTATION", "PREST_MEMO_PRVCALCULLIBELLE");
    public static RubriqueSecurite PREST_MEMO_PARAMCALCULLIBELLE = new RubriqueSecurite("PRESTATION", "PREST_MEMO_PARAMCALCULLIBELLE");
    public static RubriqueSecurite PREST_COLLABREF = new RubriqueSecurite("PRESTATION", "PREST_COLLABREF");
    public static RubriqueSecurite TVAPREST_CODE = new RubriqueSecurite("PRESTATION", "TVAPREST_CODE");
    public static RubriqueSecurite PREST_I_UNITE = new RubriqueSecurite("PRESTATION", "PREST_I_UNITE");
    public static RubriqueSecurite PREST_B_CLASSMISSION = new RubriqueSecurite("PRESTATION", "PREST_B_CLASSMISSION");
    public static RubriqueSecurite PREST_B_CLASSBUDGET = new RubriqueSecurite("PRESTATION", "PREST_B_CLASSBUDGET");
    public static RubriqueSecurite FAM1_CODE = new RubriqueSecurite("PRESTATION", "FAM1_CODE");
    public static RubriqueSecurite PREST_MEMO_DESC = new RubriqueSecurite("PRESTATION", "PREST_MEMO_DESC");
    public static RubriqueSecurite PREST_LIBELLE = new RubriqueSecurite("PRESTATION", "PREST_LIBELLE");
    /// <summary>
    /// PREST_CODE also exists in TEMPS, built there from ("TEMPS", "PREST_CODE"). TEMPS.PREST_CODE
    /// and PRESTATION.PREST_CODE are separate objects even though their second string is the same.
    /// </summary>
    public static RubriqueSecurite PREST_CODE = new RubriqueSecurite("PRESTATION", "PREST_CODE");
    public static RubriqueSecurite PREST_M_QTE_DEF = new RubriqueSecurite("PRESTATION", "PREST_M_QTE_DEF");
    public static RubriqueSecurite PREST_B_CLASSFACT = new RubriqueSecurite("PRESTATION", "PREST_B_CLASSFACT");
    public static RubriqueSecurite PREST_B_CLASSTEMPS = new RubriqueSecurite("PRESTATION", "PREST_B_CLASSTEMPS");
    public static RubriqueSecurite PREST_B_CLASSDEBOURS = new RubriqueSecurite("PRESTATION", "PREST_B_CLASSDEBOURS");
    public static RubriqueSecurite PREST_DUREE_DEF = new RubriqueSecurite("PRESTATION", "PREST_DUREE_DEF");
    public static RubriqueSecurite CATEG_CODE = new RubriqueSecurite("PRESTATION", "CATEG_CODE");
    public static RubriqueSecurite PREST_MEMO_AIDE = new RubriqueSecurite("PRESTATION", "PREST_MEMO_AIDE");
    public static RubriqueSecurite PREST_CODE_FACTURE = new RubriqueSecurite("PRESTATION", "PREST_CODE_FACTURE");
    public static RubriqueSecurite TACHE_CODE = new RubriqueSecurite("PRESTATION", "TACHE_CODE");

  }

  /// <summary>
  /// Every initializer passes "REPLIQUE" first, including LST_ID, LOG_ID, LOCALIS_CODE and
  /// REPUID_ID_ENCOURS, whose names do not start with REP_.
  /// </summary>
  public class REPLIQUE
  {
    public REPLIQUE()
    {
    }

    /// <summary>
    /// The first read of any REPLIQUE field, such as REPLIQUE.REP_ID, runs all initializers of this
    /// class. It constructs every item below at once, not only the one read.
    /// </summary>
    public static RubriqueSecurite REP_I_VERSION = new RubriqueSecurite("REPLIQUE", "REP_I_VERSION");
    public static RubriqueSecurite REP_ID = new RubriqueSecurite("REPLIQUE", "REP_ID");
    public static RubriqueSecurite REP_NOM_MACHINE = new RubriqueSecurite("REPLIQUE", "REP_NOM_MACHINE");
    public static RubriqueSecurite REP_BASE = new RubriqueSecurite("REPLIQUE", "REP_BASE");
    public static RubriqueSecurite REP_ID_MAITRE = new RubriqueSecurite("REPLIQUE", "REP_ID_MAITRE");
    public static RubriqueSecurite LST_ID = new RubriqueSecurite("REPLIQUE", "LST_ID");
    public static RubriqueSecurite LOG_ID = new RubriqueSecurite("REPLIQUE", "LOG_ID");
    public static RubriqueSecurite REP_DERNIER_DATE = new RubriqueSecurite("REPLIQUE", "REP_DERNIER_DATE");
    public static RubriqueSecurite REP_DERNIER_HEURE = new RubriqueSecurite("REPLIQUE", "REP_DERNIER_HEURE");
    public static RubriqueSecurite REP_FILTRE_CONDITION = new RubriqueSecurite("REPLIQUE", "REP_FILTRE_CONDITION");
    public static RubriqueSecurite REP_I_PRIORITE = new RubriqueSecurite("REPLIQUE", "REP_I_PRIORITE");
    public static RubriqueSecurite REPUID_ID_ENCOURS = new RubriqueSecurite("REPLIQUE", "REPUID_ID_ENCOURS");
    public static RubriqueSecurite REP_DERNIER_DATE_EMISSION = new RubriqueSecurite("REPLIQUE", "REP_DERNIER_DATE_EMISSION");
    public static RubriqueSecurite REP_I_ETAT = new RubriqueSecurite("REPLIQUE", "REP_I_ETAT");
    public static RubriqueSecurite REP_VERSION_EXE = new RubriqueSecurite("REPLIQUE", "REP_VERSION_EXE");
    public static RubriqueSecurite REP_VERSION_BASE = new RubriqueSecurite("REPLIQUE", "REP_VERSION_BASE");
    public static RubriqueSecurite REP_DERNIER_DATE_RECEPTION = new RubriqueSecurite("REPLIQUE", "REP_DERNIER_DATE_RECEPTION");
    public static RubriqueSecurite LOCALIS_CODE = new RubriqueSecurite("REPLIQUE", "LOCALIS_CODE");
    public static RubriqueSecurite REP_I_MODE = new RubriqueSecurite("REPLIQUE", "REP_I_MODE");
    public static RubriqueSecurite REP_MEMO_STR = new RubriqueSecurite("REPLIQUE", "REP_MEMO_STR");

  }

  /// <summary>
  /// Holds the longest list. All items are created with "SOCIETE" first, including POSTAL_CODE,
  /// PAYS_CODE, JUR_CODE, NAF_CODE, TITRE_CODE and TITRE_CODE_RESP.
  /// </summary>
  public class SOCIETE
  {
    public SOCIETE()
    {
    }

    /// <summary>
    /// Each field is its own item even where names nest: SOC_BLOB_ISUITE_MOBILE here and
    /// SOC_BLOB_ISUITE below are built from different second strings, as are SOC_BLOB_LOGO and
    /// SOC_BLOB_LOGO2.
    /// </summary>
    public static RubriqueSecurite SOC_BLOB_ISUITE_MOBILE = new RubriqueSecurite("SOCIETE", "SOC_BLOB_ISUITE_MOBILE");
    public static RubriqueSecurite POSTAL_CODE = new RubriqueSecurite("SOCIETE", "POSTAL_CODE");
    public static RubriqueSecurite SOC_MEMO = new RubriqueSecurite("SOCIETE", "SOC_MEMO");
    public static RubriqueSecurite SOC_EMAIL = new RubriqueSecurite("SOCIETE", "SOC_EMAIL");
    public static RubriqueSecurite SOC_FAX = new RubriqueSecurite("SOCIETE", "SOC_FAX");
    public static RubriqueSecurite SOC_TEL2 = new RubriqueSecurite("SOCIETE", "SOC_TEL2");
    public static RubriqueSecurite SOC_TEL1 = new RubriqueSecurite("SOCIETE", "SOC_TEL1");
    public static RubriqueSecurite SOC_RESPONSABL = new RubriqueSecurite("SOCIETE", "SOC_RESPONSABL");
    public static RubriqueSecurite SOC_VILLE = new RubriqueSecurite("SOCIETE", "SOC_VILLE");
    public static RubriqueSecurite SOC_BLOB_LOGO2 = new RubriqueSecurite("SOCIETE", "SOC_BLOB_LOGO2");
    public static RubriqueSecurite SOC_CPTAPATH = new RubriqueSecurite("SOCIETE", "SOC_CPTAPATH");
    public static RubriqueSecurite SOC_NUMTVA = new RubriqueSecurite("SOCIETE", "SOC_NUMTVA");
    public static RubriqueSecurite SOC_TEXTE1 = new RubriqueSecurite("SOCIETE", "SOC_TEXTE1");
    public static RubriqueSecurite SOC_NUMRC = new RubriqueSecurite("SOCIETE", "SOC_NUMRC");
    public static RubriqueSecurite SOC_TEXTE2 = new RubriqueSecurite("SOCIETE", "SOC_TEXTE2");
    public static RubriqueSecurite SOC_DATE_FINEXO = new RubriqueSecurite("SOCIETE", "SOC_DATE_FINEXO");
    public static RubriqueSecurite SOC_TEXTE3 = new RubriqueSecurite("SOCIETE", "SOC_TEXTE3");
    public static RubriqueSecurite SOC_DATE_DEBUTEXO = new RubriqueSecurite("SOCIETE", "SOC_DATE_DEBUTEXO");
    public static RubriqueSecurite SOC_LISTE1 = new RubriqueSecurite("SOCIETE", "SOC_LISTE1");
    public static RubriqueSecurite SOC_LISTE2 = new RubriqueSecurite("SOCIETE", "SOC_LISTE2");
    public static RubriqueSecurite SOC_M_CHIFFRE1 = new RubriqueSecurite("SOCIETE", "SOC_M_CHIFFRE1");
    public static RubriqueSecurite SOC_M_CHIFFRE2 = new RubriqueSecurite("SOCIETE", "SOC_M_CHIFFRE2");
    public static RubriqueSecurite PAYS_CODE = new RubriqueSecurite("SOCIETE", "PAYS_CODE");
    public static RubriqueSecurite SOC_JRNOD = new RubriqueSecurite("SOCIETE", "SOC_JRNOD");
    public static RubriqueSecurite SOC_SIRET = new RubriqueSecurite("SOCIETE", "SOC_SIRET");
    public static RubriqueSecurite JUR_CODE = new RubriqueSecurite("SOCIETE", "JUR_CODE");
    public static RubriqueSecurite NAF_CODE = new RubriqueSecurite("SOCIETE", "NAF_CODE");
    public static RubriqueSecurite SOC_I_AVAC = new RubriqueSecurite("SOCIETE", "SOC_I_AVAC");
    public static RubriqueSecurite SOC_BLOB_BANNER = new RubriqueSecurite("SOCIETE", "SOC_BLOB_BANNER");
    public static RubriqueSecurite SOC_ICS = new RubriqueSecurite("SOCIETE", "SOC_ICS");
    public static RubriqueSecurite SOC_ADR3 = new RubriqueSecurite("SOCIETE", "SOC_ADR3");
    public static RubriqueSecurite SOC_ADR2 = new RubriqueSecurite("SOCIETE", "SOC_ADR2");
    public static RubriqueSecurite SOC_ADR1 = new RubriqueSecurite("SOCIETE", "SOC_ADR1");
    public static RubriqueSecurite SOC_NOM = new RubriqueSecurite("SOCIETE", "SOC_NOM");
    public static RubriqueSecurite TITRE_CODE = new RubriqueSecurite("SOCIETE", "TITRE_CODE");
    public static RubriqueSecurite SOC_MEMO_MENTIONPIED2 = new RubriqueSecurite("SOCIETE", "SOC_MEMO_MENTIONPIED2");
    public static RubriqueSecurite SOC_MEMO_MENTIONPIED1 = new RubriqueSecurite("SOCIETE", "SOC_MEMO_MENTIONPIED1");
    /// <summary>
    /// The numbered items are not in ascending order: SOC_MEMO_MENTION10 down to SOC_MEMO_MENTION2
    /// run in descending order. SOC_MEMO_MENTION1 exists only as the _AVOIR and _FACTURE variants,
    /// so check the whole class before adding a number.
    /// </summary>
    public static RubriqueSecurite SOC_MEMO_MENTION10 = new RubriqueSecurite("SOCIETE", "SOC_MEMO_MENTION10");
    public static RubriqueSecurite SOC_MEMO_MENTION9 = new RubriqueSecurite("SOCIETE", "SOC_MEMO_MENTION9");
    public static RubriqueSecurite SOC_MEMO_MENTION8 = new RubriqueSecurite("SOCIETE", "SOC_MEMO_MENTION8");
    public static RubriqueSecurite SOC_MEMO_MENTION7 = new RubriqueSecurite("SOCIETE", "SOC_MEMO_MENTION7");
    public static RubriqueSecurite SOC_MEMO_MENTION6 = new RubriqueSecurite("SOCIETE", "SOC_MEMO_MENTION6");
    public static RubriqueSecurite SOC_MEMO_MENTION5 = new RubriqueSecurite("SOCIETE", "SOC_MEMO_MENTION5");
    public static RubriqueSecurite SOC_MEMO_MENTION4 = new RubriqueSecurite("SOCIETE", "SOC_MEMO_MENTION4");
    public static RubriqueSecurite SOC_MEMO_MENTION3 = new RubriqueSecurite("SOCIETE", "SOC_MEMO_MENTION3");
    public static RubriqueSecurite SOC_MEMO_MENTION2 = new RubriqueSecurite("SOCIETE", "SOC_MEMO_MENTION2");
    public static RubriqueSecurite SOC_MEMO_MENTION1_AVOIR = new RubriqueSecurite("SOCIETE", "SOC_MEMO_MENTION1_AVOIR");
    public static RubriqueSecurite SOC_MEMO_MENTION1_FACTURE = new RubriqueSecurite("SOCIETE", "SOC_MEMO_MENTION1_FACTURE");
    public static RubriqueSecurite SOC_CPT_FOURS = new RubriqueSecurite("SOCIETE", "SOC_CPT_FOURS");
    public static RubriqueSecurite SOC_WEB = new RubriqueSecurite("SOCIETE", "SOC_WEB");
    public static RubriqueSecurite SOC_BLOB_ISUITE = new RubriqueSecurite("SOCIETE", "SOC_BLOB_ISUITE");
    public static RubriqueSecurite SOC_SECT_ANA = new RubriqueSecurite("SOCIETE", "SOC_SECT_ANA");
    public static RubriqueSecurite SOC_MEMO_COMFACT = new RubriqueSecurite("SOCIETE", "SOC_MEMO_COMFACT");
    public static RubriqueSecurite SOC_BLOB_LOGO = new RubriqueSecurite("SOCIETE", "SOC_BLOB_LOGO");
    /// <summary>
    /// TITRE_CODE_RESP is distinct from TITRE_CODE above; each has its own second string, so the
    /// two fields never share an object.
    /// </summary>
    public static RubriqueSecurite TITRE_CODE_RESP = new RubriqueSecurite("SOCIETE", "TITRE_CODE_RESP");
    public static RubriqueSecurite SOC_LIEN_LIBELLE_EXTRAITCPT = new RubriqueSecurite("SOCIETE", "SOC_LIEN_LIBELLE_EXTRAITCPT");
  }

  /// <summary>
  /// Its first argument is "TEMPS" throughout, while PREST_CODE, EXO_CODE, COL_CODE, ADR_ID,
  /// MISS_CODE and ADR_ID_STRAITANT carry no TEMPS_ prefix.
  /// </summary>
  public class TEMPS
  {
    public TEMPS()
    {
    }

    public static RubriqueSecurite TEMPS_M_QTE = new RubriqueSecurite("TEMPS", "TEMPS_M_QTE");
    public static RubriqueSecurite PREST_CODE = new RubriqueSecurite("TEMPS", "PREST_CODE");
    public static RubriqueSecurite EXO_CODE = new RubriqueSecurite("TEMPS", "EXO_CODE");
    public static RubriqueSecurite TEMPS_DATE = new RubriqueSecurite("TEMPS", "TEMPS_DATE");
    /// <summary>
    /// COL_CODE also exists in LISTE. TEMPS.COL_CODE comes from ("TEMPS", "COL_CODE") and
    /// LISTE.COL_CODE from ("LISTE", "COL_CODE"), so the class name decides which object a caller
    /// gets.
    /// </summary>
    public static RubriqueSecurite COL_CODE = new RubriqueSecurite("TEMPS", "COL_CODE");
    public static RubriqueSecurite ADR_ID = new RubriqueSecurite("TEMPS", "ADR_ID");
    public static RubriqueSecurite TEMPS_M_TVA = new RubriqueSecurite("TEMPS", "TEMPS_M_TVA");
    public static RubriqueSecurite TEMPS_B_TVA_FORCE = new RubriqueSecurite("TEMPS", "TEMPS_B_TVA_FORCE");
    public static RubriqueSecurite TEMPS_B_TRANSFERT = new RubriqueSecurite("TEMPS", "TEMPS_B_TRANSFERT");
    public static RubriqueSecurite TEMPS_M_PVU = new RubriqueSecurite("TEMPS", "TEMPS_M_PVU");
    public static RubriqueSecurite TEMPS_M_PVC = new RubriqueSecurite("TEMPS", "TEMPS_M_PVC");
    public static RubriqueSecurite TEMPS_VILLE = new RubriqueSecurite("TEMPS", "TEMPS_VILLE");
    public static RubriqueSecurite TEMPS_HEURE_FIN = new RubriqueSecurite("TEMPS", "TEMPS_HEURE_FIN");
    public static RubriqueSecurite TEMPS_HEURE_DEBUT = new RubriqueSecurite("TEMPS", "TEMPS_HEURE_DEBUT");
    public static RubriqueSecurite TEMPS_M_PR = new RubriqueSecurite("TEMPS", "TEMPS_M_PR");
    public static RubriqueSecurite TEMPS_M_PV = new RubriqueSecurite("TEMPS", "TEMPS_M_PV");
    public static RubriqueSecurite TEMPS_TIMESTP_PSYNC = new RubriqueSecurite("TEMPS", "TEMPS_TIMESTP_PSYNC");
    public static RubriqueSecurite TEMPS_MEMO = new RubriqueSecurite("TEMPS", "TEMPS_MEMO");
    public static RubriqueSecurite MISS_CODE = new RubriqueSecurite("TEMPS", "MISS_CODE");
    public static RubriqueSecurite TEMPS_I_ETAT = new RubriqueSecurite("TEMPS", "TEMPS_I_ETAT");
    public static RubriqueSecurite TEMPS_DUREE = new RubriqueSecurite("TEMPS", "TEMPS_DUREE");
    public static RubriqueSecurite TEMPS_M_FACTURE = new RubriqueSecurite("TEMPS", "TEMPS_M_FACTURE");
    public static RubriqueSecurite TEMPS_B_VALIDE = new RubriqueSecurite("TEMPS", "TEMPS_B_VALIDE");
    public static RubriqueSecurite ADR_ID_STRAITANT = new RubriqueSecurite("TEMPS", "ADR_ID_STRAITANT");
    /// <summary>
    /// Like every initializer here, this one runs only when TEMPS static data is first accessed,
    /// and after all the fields written above it.
    /// </summary>
    public static RubriqueSecurite TEMPS_I_TYPE = new RubriqueSecurite("TEMPS", "TEMPS_I_TYPE");

  }

  /// <summary>
  /// Security items of the LISTE table.
  /// </summary>
  public class LISTE
  {
    /// <summary>
    /// LISTE declares no constructor, so C# supplies a public parameterless one and it can be
    /// instantiated like the other classes. Its single item is created with "LISTE" as first
    /// argument.
    /// </summary>
    public static RubriqueSecurite COL_CODE = new RubriqueSecurite("LISTE", "COL_CODE");
  }
}
