/*
 * Wraps classes held in CybeLor.WDL as the .NET classes ACDWD, ACDWDLocalisation, ACDWDPlanning,
 * ACDWDTemps and CybeLor. Each class gets a library handle once, in its static constructor,
 * through CClasseWDL.nInitWDL. Each public constructor then allocates a library-side instance by
 * class name. Every member uses the same call sequence: PrepareAppel, then AddParam for each
 * argument in declaration order, then the instance, member or static call, then pGetParam by the
 * same zero-based position for ref arguments and pGetReturnedValue for the result. No property
 * keeps a .NET backing field, so every get and set goes to the library instance. The last argument
 * of AppelMethodeInstance is 1 on every member whose result is read and 0 on every void one.
 */
namespace WL {

/// <summary>
/// ComVisible(false) hides this class from COM clients. The class exposes the connection flag, the
/// last error message and a disconnect call of a library class whose constructor takes the
/// connection details.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public class ACDWD : WDClasse {
/// <summary>
/// Holds the handle from nInitWDL and is shared by all instances of this class. AlloueInstance
/// receives it to say which library the class named "ACDWD" comes from.
/// </summary>
protected internal static int m_nIdentifier;

static ACDWD()
{
    m_nIdentifier = -1;
    // All five classes pass identical arguments here, so nInitWDL runs once per class, at that
    // class's first use. If it throws, the class cannot be used from then on, because a failed
    // static constructor leaves the type unusable.
    m_nIdentifier = CClasseWDL.nInitWDL("", "CybeLor.WDL", 0, -1);
}

/// <summary>
/// Each wrapper object owns one CClasseWDL. Instance calls, member gets and member sets all go
/// through it, so the object stands for exactly one library-side instance.
/// </summary>
protected internal CClasseWDL m_clClasseWDL = new CClasseWDL();

/// <summary>
/// Ignores clWDL and never calls AlloueInstance, so members reach the library only through the
/// default m_clClasseWDL created by the field initializer.
/// </summary>
protected internal ACDWD(CClasseWDL clWDL) {
}

/// <summary>
/// Reads and writes the library member named "bconnecte" on every access rather than caching it, so
/// two reads can differ if library code changes the member in between.
/// </summary>
public bool bconnecte {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("bconnecte");
     // pGetReturnedValue is given the target type, and ChangeType then converts the result. A
     // returned 0 gives false and any other number gives true, while a null result throws
     // InvalidCastException because bool is a value type.
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(bool));
     return (bool) System.Convert.ChangeType(pRetour, typeof(bool));
  }
  set {
     CClasseWDL.PrepareAppel();
     // For a setter the only parameter is the new value. It must be added after PrepareAppel and
     // before SetMembreInstance, or the member is set from a parameter list that was not built for
     // it.
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("bconnecte");
  }
}

public string err_DernierMsgErreur {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("err_DernierMsgErreur");
     // A null result passes through ChangeType as null for string. A number such as 42 is
     // converted to its text "42".
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("err_DernierMsgErreur");
  }
}

/// <summary>
/// Fills the parameter list with the four connection strings before AlloueInstance, so the library
/// constructor receives them as arguments. Because they are ref, the values the library leaves in
/// positions 0 to 3 are copied back into the caller's variables.
/// </summary>
public ACDWD(ref string psServeur,ref string psBase,ref string psUser,ref string psPass) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(psServeur);
    CClasseWDL.AddParam(psBase);
    CClasseWDL.AddParam(psUser);
    CClasseWDL.AddParam(psPass);
    // m_nIdentifier must already be set by the static constructor. The name "ACDWD" must match the
    // library class, since allocation is by name.
    m_clClasseWDL.AlloueInstance(m_nIdentifier, "ACDWD");
    // These are direct casts, not ChangeType, so a non-string value left in a position throws
    // InvalidCastException, while null comes back as null. The positions match the AddParam order:
    // server 0, base 1, user 2, password 3.
    psServeur = (string) CClasseWDL.pGetParam(0);
    psBase = (string) CClasseWDL.pGetParam(1);
    psUser = (string) CClasseWDL.pGetParam(2);
    psPass = (string) CClasseWDL.pGetParam(3);
}

public bool isConnecte() {
    CClasseWDL.PrepareAppel();
    // Flag 1 pairs with reading a result. Deconnecte below uses 0 and reads nothing back.
    m_clClasseWDL.AppelMethodeInstance("isConnecte", 1);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(bool));
    return (bool) System.Convert.ChangeType(pRetour, typeof(bool));
}

public void Deconnecte() {
    CClasseWDL.PrepareAppel();
    m_clClasseWDL.AppelMethodeInstance("Deconnecte", 0);
}

}






/// <summary>
/// Wraps a library class with a parameterless constructor and one static method. getxml does not
/// need an instance, so it can be called before any ACDWDLocalisation is created, as long as the
/// static constructor has run.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public class ACDWDLocalisation : WDClasse {
protected internal static int m_nIdentifier;

static ACDWDLocalisation()
{
    m_nIdentifier = -1;
    m_nIdentifier = CClasseWDL.nInitWDL("", "CybeLor.WDL", 0, -1);
}

protected internal CClasseWDL m_clClasseWDL = new CClasseWDL();

protected internal ACDWDLocalisation(CClasseWDL clWDL) {
}

/// <summary>
/// PrepareAppel still comes first even with no arguments, so that allocation starts from an empty
/// parameter list.
/// </summary>
public ACDWDLocalisation() {
    CClasseWDL.PrepareAppel();
    m_clClasseWDL.AlloueInstance(m_nIdentifier, "ACDWDLocalisation");
}

/// <summary>
/// Calls a static library method with no allocated instance. It is addressed by m_nIdentifier plus
/// the two numeric constants below, not by name, so those constants must stay exactly as written.
/// </summary>
public static string getxml(ref int itype,ref string scrypt) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(itype);
    CClasseWDL.AddParam(scrypt);
    // The constants are passed unchanged, and the final 1 matches the result read right after.
    CClasseWDL.AppelMethodeStatique(m_nIdentifier, 1417486834302140582ul, 458752U, 1);
    // (int) unboxes, so the library must leave a boxed int in position 0. A boxed long or double
    // there throws InvalidCastException rather than being converted.
    itype = (int) CClasseWDL.pGetParam(0);
    scrypt = (string) CClasseWDL.pGetParam(1);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
    return (string) System.Convert.ChangeType(pRetour, typeof(string));
}

}






/// <summary>
/// Wraps a library planning-entry class: it offers Connecte, the entry fields as properties,
/// attendee calls for collaborators and correspondents, and calls that check or save the entry.
/// Unlike ACDWD, the connection details go to Connecte after construction instead of to the
/// constructor.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public class ACDWDPlanning : WDClasse {
protected internal static int m_nIdentifier;

static ACDWDPlanning()
{
    m_nIdentifier = -1;
    m_nIdentifier = CClasseWDL.nInitWDL("", "CybeLor.WDL", 0, -1);
}

protected internal CClasseWDL m_clClasseWDL = new CClasseWDL();

protected internal ACDWDPlanning(CClasseWDL clWDL) {
}

public bool bconnecte {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("bconnecte");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(bool));
     return (bool) System.Convert.ChangeType(pRetour, typeof(bool));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("bconnecte");
  }
}

public string err_DernierMsgErreur {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("err_DernierMsgErreur");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("err_DernierMsgErreur");
  }
}

/// <summary>
/// ChangeType to uint is checked, so a returned -1 throws OverflowException instead of becoming
/// 4294967295. A returned 3.7 rounds to 4.
/// </summary>
public uint iPlaid {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("iPlaid");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(uint));
     return (uint) System.Convert.ChangeType(pRetour, typeof(uint));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("iPlaid");
  }
}

/// <summary>
/// Dates and times are passed as plain strings with no parsing or validation here, so the format is
/// whatever the library member accepts.
/// </summary>
public string sDateDebut {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("sDateDebut");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("sDateDebut");
  }
}

public string sHeureDebut {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("sHeureDebut");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("sHeureDebut");
  }
}

public string sDateFin {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("sDateFin");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("sDateFin");
  }
}

public string sHeureFin {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("sHeureFin");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("sHeureFin");
  }
}

public string sTacheCode {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("sTacheCode");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("sTacheCode");
  }
}

public string sCategorieCode {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("sCategorieCode");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("sCategorieCode");
  }
}

public string sObjet {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("sObjet");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("sObjet");
  }
}

public string sLieu {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("sLieu");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("sLieu");
  }
}

public string sMemo {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("sMemo");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("sMemo");
  }
}

/// <summary>
/// The same uint conversion rules as iPlaid apply: negative results throw and fractional ones round
/// to the nearest integer.
/// </summary>
public uint iAdrid {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("iAdrid");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(uint));
     return (uint) System.Convert.ChangeType(pRetour, typeof(uint));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("iAdrid");
  }
}

public bool bPrive {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("bPrive");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(bool));
     return (bool) System.Convert.ChangeType(pRetour, typeof(bool));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("bPrive");
  }
}

/// <summary>
/// A numeric result converts to true for any non-zero value, so a library value of 2 reads as true.
/// </summary>
public bool bAllDay {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("bAllDay");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(bool));
     return (bool) System.Convert.ChangeType(pRetour, typeof(bool));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("bAllDay");
  }
}

/// <summary>
/// Allocates the library-side "ACDWDPlanning" instance with an empty parameter list. Connecte is a
/// separate call made afterwards.
/// </summary>
public ACDWDPlanning() {
    CClasseWDL.PrepareAppel();
    m_clClasseWDL.AlloueInstance(m_nIdentifier, "ACDWDPlanning");
}

/// <summary>
/// Takes no arguments, so whatever it saves comes from the member values already set through the
/// properties above. It returns the library's string result, or null if the library returns null.
/// </summary>
public string AddSetPlanning() {
    CClasseWDL.PrepareAppel();
    m_clClasseWDL.AppelMethodeInstance("AddSetPlanning", 1);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
    return (string) System.Convert.ChangeType(pRetour, typeof(string));
}

/// <summary>
/// The seven values are added in declaration order, which the library method relies on, since
/// parameters carry no names. Swapping two arguments of the same type, such as the two alarm
/// strings, would not be caught here.
/// </summary>
public void AjouterCollaborateur(uint iplacolid,string scolcode,bool bemail,bool bconfirme,uint iAlarmeid,string sDateAlarme,string sHeureAlarme) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(iplacolid);
    CClasseWDL.AddParam(scolcode);
    CClasseWDL.AddParam(bemail);
    CClasseWDL.AddParam(bconfirme);
    CClasseWDL.AddParam(iAlarmeid);
    CClasseWDL.AddParam(sDateAlarme);
    CClasseWDL.AddParam(sHeureAlarme);
    m_clClasseWDL.AppelMethodeInstance("AjouterCollaborateur", 0);
}

/// <summary>
/// The two uint and two bool arguments go in declaration order. Nothing is read back, because the
/// flag is 0 and there are no ref parameters.
/// </summary>
public void AjouterCorrespondant(uint iplaCorid,uint iCorid,bool bemail,bool bconfirme) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(iplaCorid);
    CClasseWDL.AddParam(iCorid);
    CClasseWDL.AddParam(bemail);
    CClasseWDL.AddParam(bconfirme);
    m_clClasseWDL.AppelMethodeInstance("AjouterCorrespondant", 0);
}

/// <summary>
/// Takes no arguments, so the check works on the fields already set on the library instance. A null
/// result throws InvalidCastException when converted to bool.
/// </summary>
public bool Chevauchement() {
    CClasseWDL.PrepareAppel();
    m_clClasseWDL.AppelMethodeInstance("Chevauchement", 1);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(bool));
    return (bool) System.Convert.ChangeType(pRetour, typeof(bool));
}

/// <summary>
/// The arguments are passed by value and never read back, unlike the ref constructor of ACDWD. The
/// caller's strings stay as they were.
/// </summary>
public void Connecte(string psServeur,string psBase,string psUser,string psPass) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(psServeur);
    CClasseWDL.AddParam(psBase);
    CClasseWDL.AddParam(psUser);
    CClasseWDL.AddParam(psPass);
    m_clClasseWDL.AppelMethodeInstance("Connecte", 0);
}

public void Deconnecte() {
    CClasseWDL.PrepareAppel();
    m_clClasseWDL.AppelMethodeInstance("Deconnecte", 0);
}

public bool isConnecte() {
    CClasseWDL.PrepareAppel();
    m_clClasseWDL.AppelMethodeInstance("isConnecte", 1);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(bool));
    return (bool) System.Convert.ChangeType(pRetour, typeof(bool));
}

}






/// <summary>
/// Wraps a library class for a time entry: it offers Connecte, the entry fields as properties, and
/// calls to save, check deletion and run ValoriseTemps. It follows the same order as ACDWDPlanning:
/// construct, then Connecte, then set properties before calling the methods that act on them.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public class ACDWDTemps : WDClasse {
protected internal static int m_nIdentifier;

static ACDWDTemps()
{
    m_nIdentifier = -1;
    m_nIdentifier = CClasseWDL.nInitWDL("", "CybeLor.WDL", 0, -1);
}

protected internal CClasseWDL m_clClasseWDL = new CClasseWDL();

protected internal ACDWDTemps(CClasseWDL clWDL) {
}

public bool bconnecte {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("bconnecte");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(bool));
     return (bool) System.Convert.ChangeType(pRetour, typeof(bool));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("bconnecte");
  }
}

public string err_DernierMsgErreur {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("err_DernierMsgErreur");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("err_DernierMsgErreur");
  }
}

/// <summary>
/// A negative library value throws OverflowException on conversion to uint. A fractional one is
/// rounded.
/// </summary>
public uint iTempsId {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("iTempsId");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(uint));
     return (uint) System.Convert.ChangeType(pRetour, typeof(uint));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("iTempsId");
  }
}

public string sDate {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("sDate");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("sDate");
  }
}

public uint iAdrId {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("iAdrId");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(uint));
     return (uint) System.Convert.ChangeType(pRetour, typeof(uint));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("iAdrId");
  }
}

public string sExoCode {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("sExoCode");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("sExoCode");
  }
}

public uint iMissId {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("iMissId");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(uint));
     return (uint) System.Convert.ChangeType(pRetour, typeof(uint));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("iMissId");
  }
}

public string sMissCode {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("sMissCode");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("sMissCode");
  }
}

public string sPrestCode {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("sPrestCode");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("sPrestCode");
  }
}

public string sTempsMemo {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("sTempsMemo");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("sTempsMemo");
  }
}

/// <summary>
/// Values convert to double through ChangeType, so a numeric string result is parsed with the
/// current culture, and a null result throws InvalidCastException.
/// </summary>
public double rDuree {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("rDuree");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(double));
     return (double) System.Convert.ChangeType(pRetour, typeof(double));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("rDuree");
  }
}

public double rQuantite {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("rQuantite");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(double));
     return (double) System.Convert.ChangeType(pRetour, typeof(double));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("rQuantite");
  }
}

public double rPrixUnitaire {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("rPrixUnitaire");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(double));
     return (double) System.Convert.ChangeType(pRetour, typeof(double));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("rPrixUnitaire");
  }
}

public double rPrixVente {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("rPrixVente");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(double));
     return (double) System.Convert.ChangeType(pRetour, typeof(double));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("rPrixVente");
  }
}

/// <summary>
/// Conversion to int rounds half to even, so 2.5 reads as 2 and 3.5 as 4. A value outside the int
/// range throws OverflowException.
/// </summary>
public int iEtat {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("iEtat");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(int));
     return (int) System.Convert.ChangeType(pRetour, typeof(int));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("iEtat");
  }
}

public string sColCode {
  get {
     CClasseWDL.PrepareAppel();
     m_clClasseWDL.GetMembreInstance("sColCode");
     object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
     return (string) System.Convert.ChangeType(pRetour, typeof(string));
  }
  set {
     CClasseWDL.PrepareAppel();
     CClasseWDL.AddParam(value);
     m_clClasseWDL.SetMembreInstance("sColCode");
  }
}

/// <summary>
/// Allocates the "ACDWDTemps" instance, with m_nIdentifier taken from this class's own static
/// constructor.
/// </summary>
public ACDWDTemps() {
    CClasseWDL.PrepareAppel();
    m_clClasseWDL.AlloueInstance(m_nIdentifier, "ACDWDTemps");
}

/// <summary>
/// Works from the member values already set on the library instance and returns the library's
/// string result.
/// </summary>
public string AddSetTemps() {
    CClasseWDL.PrepareAppel();
    m_clClasseWDL.AppelMethodeInstance("AddSetTemps", 1);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
    return (string) System.Convert.ChangeType(pRetour, typeof(string));
}

/// <summary>
/// Converting to object hands back the returned value unchanged, so callers get whatever type the
/// library produced and must test or cast it themselves.
/// </summary>
public object isSuppressionPossible() {
    CClasseWDL.PrepareAppel();
    m_clClasseWDL.AppelMethodeInstance("isSuppressionPossible", 1);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(object));
    return (object) System.Convert.ChangeType(pRetour, typeof(object));
}

/// <summary>
/// The credentials are passed by value and not read back.
/// </summary>
public void Connecte(string psServeur,string psBase,string psUser,string psPass) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(psServeur);
    CClasseWDL.AddParam(psBase);
    CClasseWDL.AddParam(psUser);
    CClasseWDL.AddParam(psPass);
    m_clClasseWDL.AppelMethodeInstance("Connecte", 0);
}

public void Deconnecte() {
    CClasseWDL.PrepareAppel();
    m_clClasseWDL.AppelMethodeInstance("Deconnecte", 0);
}

public bool isConnecte() {
    CClasseWDL.PrepareAppel();
    m_clClasseWDL.AppelMethodeInstance("isConnecte", 1);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(bool));
    return (bool) System.Convert.ChangeType(pRetour, typeof(bool));
}

/// <summary>
/// Flag 0 and no parameters, so any result of the call can only be seen through the properties
/// afterwards, such as rPrixVente or rPrixUnitaire.
/// </summary>
public void ValoriseTemps() {
    CClasseWDL.PrepareAppel();
    m_clClasseWDL.AppelMethodeInstance("ValoriseTemps", 0);
}

}






/// <summary>
/// Wraps a library utility class that works on strings, files and serialized buffers. Most calls
/// report success as a bool, and the error text comes from getDernierMessageErreur.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public class CybeLor : WDClasse {
protected internal static int m_nIdentifier;

static CybeLor()
{
    m_nIdentifier = -1;
    m_nIdentifier = CClasseWDL.nInitWDL("", "CybeLor.WDL", 0, -1);
}

protected internal CClasseWDL m_clClasseWDL = new CClasseWDL();

protected internal CybeLor(CClasseWDL clWDL) {
}

/// <summary>
/// psCle is the only constructor argument and is passed by value, so the key is given to the
/// library instance once, at allocation.
/// </summary>
public CybeLor(string psCle) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(psCle);
    m_clClasseWDL.AlloueInstance(m_nIdentifier, "CybeLor");
}

/// <summary>
/// One string in and one string out. The shown code does not check that this call reverses
/// BRIDATOCrypte.
/// </summary>
public string BRIDATODecrypte(string psChaineCrypte) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(psChaineCrypte);
    m_clClasseWDL.AppelMethodeInstance("BRIDATODecrypte", 1);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
    return (string) System.Convert.ChangeType(pRetour, typeof(string));
}

public string BRIDATOCrypte(string psChaine) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(psChaine);
    m_clClasseWDL.AppelMethodeInstance("BRIDATOCrypte", 1);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
    return (string) System.Convert.ChangeType(pRetour, typeof(string));
}

/// <summary>
/// Both arguments are file paths handed to the library. The .NET side does not check whether the
/// files exist.
/// </summary>
public bool BRIDATOGedCrypte(string psCheminDuFichierACrypter,string psCheminDUFichierCrypte) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(psCheminDuFichierACrypter);
    CClasseWDL.AddParam(psCheminDUFichierCrypte);
    m_clClasseWDL.AppelMethodeInstance("BRIDATOGedCrypte", 1);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(bool));
    return (bool) System.Convert.ChangeType(pRetour, typeof(bool));
}

public bool BRIDATOGedDecrypte(string psCheminDuFichierADeCrypter,string psCheminDUFichierDecrypte) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(psCheminDuFichierADeCrypter);
    CClasseWDL.AddParam(psCheminDUFichierDecrypte);
    m_clClasseWDL.AppelMethodeInstance("BRIDATOGedDecrypte", 1);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(bool));
    return (bool) System.Convert.ChangeType(pRetour, typeof(bool));
}

/// <summary>
/// psPass is the third parameter, so it is read back from position 2. The two path arguments are
/// not read back.
/// </summary>
public bool WDFCrypte(string psCheminDuFichierACrypter,string psCheminDUFichierCrypte,ref string psPass) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(psCheminDuFichierACrypter);
    CClasseWDL.AddParam(psCheminDUFichierCrypte);
    CClasseWDL.AddParam(psPass);
    m_clClasseWDL.AppelMethodeInstance("WDFCrypte", 1);
    psPass = (string) CClasseWDL.pGetParam(2);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(bool));
    return (bool) System.Convert.ChangeType(pRetour, typeof(bool));
}

/// <summary>
/// Follows the same layout as WDFCrypte: paths at positions 0 and 1, with psPass copied back from
/// position 2 by a direct string cast.
/// </summary>
public bool WDFDecrypte(string psCheminDuFichierADeCrypter,string psCheminDuFichierDeCrypter,ref string psPass) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(psCheminDuFichierADeCrypter);
    CClasseWDL.AddParam(psCheminDuFichierDeCrypter);
    CClasseWDL.AddParam(psPass);
    m_clClasseWDL.AppelMethodeInstance("WDFDecrypte", 1);
    psPass = (string) CClasseWDL.pGetParam(2);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(bool));
    return (bool) System.Convert.ChangeType(pRetour, typeof(bool));
}

/// <summary>
/// Returns the library's bool result for the source and target paths. On false,
/// getDernierMessageErreur can be read afterwards.
/// </summary>
public bool WDDecompress(string psFichierADecompresser,string psFichierDecompresse) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(psFichierADecompresser);
    CClasseWDL.AddParam(psFichierDecompresse);
    m_clClasseWDL.AppelMethodeInstance("WDDecompress", 1);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(bool));
    return (bool) System.Convert.ChangeType(pRetour, typeof(bool));
}

/// <summary>
/// pVariable is added as an object and is not read back after the call. No result is read either,
/// because the flag is 0.
/// </summary>
public void WDDeserialise(object pVariable,string psBuffer) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(pVariable);
    CClasseWDL.AddParam(psBuffer);
    m_clClasseWDL.AppelMethodeInstance("WDDeserialise", 0);
}

/// <summary>
/// The same as the two-argument overload, with pbinaire added as a third parameter, so the library
/// receives three arguments instead of two.
/// </summary>
public void WDDeserialise(object pVariable,string psBuffer,bool pbinaire) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(pVariable);
    CClasseWDL.AddParam(psBuffer);
    CClasseWDL.AddParam(pbinaire);
    m_clClasseWDL.AppelMethodeInstance("WDDeserialise", 0);
}

/// <summary>
/// CybeLor has no err_DernierMsgErreur property; its last error message comes from this method.
/// </summary>
public string getDernierMessageErreur() {
    CClasseWDL.PrepareAppel();
    m_clClasseWDL.AppelMethodeInstance("getDernierMessageErreur", 1);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(string));
    return (string) System.Convert.ChangeType(pRetour, typeof(string));
}

/// <summary>
/// The mirror of WDDecompress: source path first, target path second, with a bool result.
/// </summary>
public bool WDCompress(string psFichierACompresser,string psFichierCompresser) {
    CClasseWDL.PrepareAppel();
    CClasseWDL.AddParam(psFichierACompresser);
    CClasseWDL.AddParam(psFichierCompresser);
    m_clClasseWDL.AppelMethodeInstance("WDCompress", 1);
    object pRetour = CClasseWDL.pGetReturnedValue(typeof(bool));
    return (bool) System.Convert.ChangeType(pRetour, typeof(bool));
}

}
}
