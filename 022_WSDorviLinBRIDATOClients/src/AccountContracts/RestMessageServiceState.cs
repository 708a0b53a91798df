namespace WSDorviLinBRIDATOClients.AccountContracts
{
    /// <summary>
    /// Enum des états des prestations rendues
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum RestMessageServiceState
    {
        [System.Runtime.Serialization.EnumMember(Value = @"SUCCESS")]
        SUCCESS = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"FAILURE")]
        FAILURE = 1,
    }
}
