namespace WSDorviLinBRIDATOClients.AccountContracts
{
    /// <summary>
    /// Enumération des prestations pour message
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum RestMessageServiceType
    {
        [System.Runtime.Serialization.EnumMember(Value = @"ACS")]
        ACS = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"ARS")]
        ARS = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"AIS")]
        AIS = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"RECEPTION")]
        RECEPTION = 3,
    }
}
