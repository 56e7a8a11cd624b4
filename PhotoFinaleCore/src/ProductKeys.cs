namespace PhotoFinaleCore
{
	/// <summary>
	/// Product key check for activation. The key algorithm is not part of this source, so no key
	/// is accepted here: activation reports an incorrect key and the trial stays as it is.
	/// </summary>
	public class ProductKeys
	{
		private ProductKeys()
		{
		}

		/// <summary>
		/// The activation form sets this to 24 once a key was validated in this session.
		/// </summary>
		public static int ProductKeyEnteredSuccessfully = 0;

		public static bool IsValidKey(string key)
		{
			return false;
		}
	}
}
