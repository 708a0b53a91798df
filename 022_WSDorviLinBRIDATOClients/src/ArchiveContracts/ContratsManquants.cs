// Types que nomment les contrats d'archive sans que leur définition soit ici : seulement ce que les contrats en utilisent.
namespace WSDorviLinBRIDATOClients.ArchiveContracts
{
    /// <summary>
    /// These enums declare no members, so only their default value 0 is named.
    /// </summary>
    public enum SortField { }
    public enum SortField2 { }
    public enum SortField3 { }
    public enum SortField4 { }
    /// <summary>
    /// Inside this namespace, an unqualified Type means this enum, not System.Type, because
    /// namespace members win over using directives.
    /// </summary>
    public enum Type { }
    public enum Type2 { }
    public enum Type3 { }
    public enum Type4 { }
    public enum Type5 { }
    /// <summary>
    /// This RestLinks is distinct from the one in AccountContracts, and neither converts to the
    /// other.
    /// </summary>
    public class RestLinks { }
    public class RestChecksum { }
    public class RestDeclarationType { }
    public class RestArchiveAccountClient { }
    public class RestArchiveDeclarant { }
    public class RestArchiveRecipient { }
    public class RestArchiveDeclaration { }
    public class RestArchiveEventList { }
    public class RestArchiveStatement { }
    public class RestArchiveStatementList { }
    public class RestArchiveStatementSearchForm { }
    public class RestArchiveDsnParamSheetSearchForm { }
    public class RestDsnSheetCompany { }
    public class RestDsnSheetDeclarant { }
    public class RestDsnSheetProducer { }
    public class RestDsnBpijSheetCpam { }
    public class RestDsnBpijSheetEmployee { }
}
