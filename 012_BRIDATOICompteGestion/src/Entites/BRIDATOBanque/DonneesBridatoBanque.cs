/*
 * Bundles arrays of TacheBridatoBanque, ReleveBridatoBanque and RibBridatoBanque items into one
 * WCF data contract reached by COM clients only through IDonneesBridatoBanque; each setter stores
 * the array it is given without copying it.
 */
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using BRIDATO.ICompte.Gestion.Entites;

namespace BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque
{
	[ClassInterface(ClassInterfaceType.None)]
	[DataContract(Namespace="BridatoICompte.Entites.BRIDATOBanque")]
	public class DonneesBridatoBanque: IDonneesBridatoBanque	
	{

		TacheBridatoBanque[] _Taches;
		ReleveBridatoBanque[] _Releves;
		RibBridatoBanque[] _Ribs;


		#region Propriétés

		[DataMember(Name="taches")]
		public TacheBridatoBanque[] Taches
		{
			get
			{
				return _Taches;
			}
			set{
				// Array == compares references, so only re-assigning the same instance is skipped;
				// a copy with equal contents is still stored.
				if (_Taches == value)
				{
					return;
				}
				_Taches = value;
			}
		}

		[DataMember(Name="releves")]
		public ReleveBridatoBanque[] Releves
		{
			get
			{
				return _Releves;
			}
			set{
				if (_Releves == value)
				{
					return;
				}
				_Releves = value;
			}
		}

		/// <summary>
		/// Ribs is serialized as "ribs", next to "taches" and "releves", in the BRIDATOBanque
		/// contract namespace.
		/// </summary>
		[DataMember(Name="ribs")]
		public RibBridatoBanque[] Ribs
		{
			get
			{
				return _Ribs;
			}
			set{
				if (_Ribs == value)
				{
					return;
				}
				_Ribs = value;
			}
		}
		#endregion
	}
}
