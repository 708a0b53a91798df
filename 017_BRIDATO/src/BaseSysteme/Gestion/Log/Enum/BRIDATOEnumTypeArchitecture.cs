/*
 * Lists architecture node kinds, numbered implicitly from Racine at zero.
 */
using System;

namespace BRIDATO.BaseSysteme.Gestion.Log.Enum
{
    public enum BRIDATOEnumTypeArchitecture
    {
		Racine,
		Serveur,
		InstanceSQL,
		Produit,
		Service,
		ISuite,
		Delocalisation,
		InstanceSQLDetails
    }
}
