/*
 * Base for records; Create maps JsonData onto a subclass through JSON text.
 */
using LitJson;

namespace com.rg.RgOne
{
	/// <summary>
	/// 数据记录基类
	/// </summary>
	public class RD
	{
		public static T Create<T>(JsonData _data) where T : RD
		{
			return JsonMapper.ToObject<T>(_data.ToJson());
		}
	}
}
