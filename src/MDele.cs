/*
 * Callback delegate types: one with no arguments, one taking params objects.
 */
namespace com.rg.RgOne
{
	/// <summary>
	/// 回调委托
	/// </summary>
	public class MDele
	{
		public delegate void MCallback();
		public delegate void MCallbackParams(params object[] _params);
	}
}
