namespace BRIDATO.Util
{
	/// <summary>
	/// T must box to a value that unboxes as int, such as an enum with an int underlying type. Any
	/// other T throws InvalidCastException at the casts.
	/// </summary>
	public static class BRIDATOBitMask
	{
		/// <summary>
		/// Tests il est en mode bit
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="flags"></param>
		/// <param name="flag"></param>
		/// <returns></returns>
		public static bool IsSet<T>(T flags, T flag) where T : struct
		{
			int flagsVal = (int)(object)flags;
			int flagVal = (int)(object)flag;

			// For flags 0b0110 and flag 0b0100 the result is true. A zero flag always gives false.
			return (flagsVal & flagVal) != 0;
		}

		/// <summary>
		/// Affecte un flag en mode bit
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="flags"></param>
		/// <param name="flag"></param>
		public static void Set<T>(ref T flags, T flag) where T : struct
		{
			int flagsVal = (int)(object)flags;
			int flagVal = (int)(object)flag;

			flags = (T)(object)(flagsVal | flagVal);
		}

		/// <summary>
		/// Retire un flag en mode bit
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="flags"></param>
		/// <param name="flag"></param>
		public static void Unset<T>(ref T flags, T flag) where T : struct
		{
			int flagsVal = (int)(object)flags;
			int flagValue = (int)(object)flag;

			flags = (T)(object)(flagsVal & (~flagValue));
		}
	}
}
