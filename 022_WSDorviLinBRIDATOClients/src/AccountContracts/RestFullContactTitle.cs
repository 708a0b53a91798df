namespace WSDorviLinBRIDATOClients.AccountContracts
{
    /// <summary>
    /// Enum des titres de civilité
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum RestFullContactTitle
    {
        [System.Runtime.Serialization.EnumMember(Value = @"MR")]
        MR = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"MS")]
        MS = 1,
    }
}
