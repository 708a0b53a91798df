namespace WSDorviLinBRIDATOClients.AccountContracts
{
    /// <summary>
    /// Liste des champs possible en tant que tri des résultats
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum SortField
    {
        [System.Runtime.Serialization.EnumMember(Value = @"LOGIN")]
        LOGIN = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"LABEL")]
        LABEL = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"STATE")]
        STATE = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"CREATION_DATE")]
        CREATION_DATE = 3,
    }
}
