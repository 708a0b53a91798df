// Types que nomment les contrats de compte sans que leur définition soit ici : seulement ce que les contrats en utilisent.
namespace WSDorviLinBRIDATOClients.AccountContracts
{
    /// <summary>
    /// These enums declare no members, so only their default value 0 is named; any other value
    /// reaches them only by a cast.
    /// </summary>
    public enum RestAccountAdminRole { }
    public enum RestAccountAdminState { }
    public enum RestAccountAdminSearchFormRole { }
    public enum RestAccountAdminSearchFormState { }
    public enum RestAccountAdminStateUpdateFormAction { }
    public enum RestAccountBillingMode { }
    public enum RestAccountBillingProfile { }
    public enum RestAccountClientType { }
    public enum RestAccountClientRole { }
    public enum RestAccountClientState { }
    public enum RestAccountClientLightType { }
    public enum RestAccountClientLightRole { }
    public enum RestAccountClientLightState { }
    /// <summary>
    /// The classes are empty, so no property of these types exists for the contracts to read or
    /// set.
    /// </summary>
    public class RestLinks { }
    public class RestAccountPayment { }
    public class RestAccountOptions { }
    public class RestAccountSettings { }
    public class RestBankingInstitution { }
    public class RestBillingContact { }
    public class RestFullAddress { }
    public class RestFullContact { }
    public class RestSimpleContact { }
    public class RestGdprContact { }
    public class RestSubaccounts { }
    public class RestTeleprocedure { }
}
