namespace WSDorviLinBRIDATOClients.AccountContracts
{
    /// <summary>
    /// Enum des noms des paramètres métier d&apos;une télé-procédure
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum RestTeleprocedureParameterName
    {
        [System.Runtime.Serialization.EnumMember(Value = @"SIRET")]
        SIRET = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"FIRSTNAME")]
        FIRSTNAME = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"SURNAME")]
        SURNAME = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"SEND_PARAM_SHEET")]
        SEND_PARAM_SHEET = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"SEND_BPIJ_SHEET")]
        SEND_BPIJ_SHEET = 4,
    }
}
