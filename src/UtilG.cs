/*
 * Static helpers that forward messages to Unity's console, parse integers leniently and destroy a
 * component's whole GameObject.
 */
using UnityEngine;

namespace com.rg.RgOne
{
	/// <summary>
	/// 通用工具
	/// </summary>
	public class UtilG
	{
		public static void Log(string _msg)
		{
			Debug.Log(_msg);
		}

		public static void LogError(string _msg)
		{
			Debug.LogError(_msg);
		}

		/// <summary>
		/// 字符串转整数，非数字为0
		/// </summary>
		public static int Int(string _str)
		{
			int tValue;
			// Any text TryParse rejects, such as null, "12a" or a number beyond int's range,
			// yields 0.
			return int.TryParse(_str, out tValue) ? tValue : 0;
		}

		/// <summary>
		/// 销毁组件所在的GameObject，返回null
		/// </summary>
		public static T Destory<T>(T _comp) where T : Component
		{
			if (_comp != null)
			{
				Object.Destroy(_comp.gameObject);
			}
			return null;
		}
	}
}
