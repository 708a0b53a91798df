using System;

namespace BRIDATO.DiaClient.Gestion.PaniereBlob
{
	//*******************************************
	public class versionCryptage
	{
		/// <summary>
		/// The blob encryption version for DIA_DOCUMENT in the DIA base. It is an int, unlike the
		/// double versions below.
		/// </summary>
		public const int iVersion_BaseDia = 554;
		// Version du cryptage des blobs de DIA_DOCUMENT dans la base DIA


		public const double iVersion_iSuite = 14.13;
		// Version du cryptage des blobs venant de iSuite et de la base DIA (mais il se peut que iSuite ai son propre cryptage)

		public const double iVersion_ServiceGed = 3.006;
		// Version du cryptage du Service Ged (mais il se peut que iSuite ai son propre cryptage)

		public const double iVersion_ComptaExpert = 16.11;
		// Version du cryptage des blobs de DIA_DOCUMENT dans la base DIA utilisé par comptaExpert
	}
	//*******************************************
}
