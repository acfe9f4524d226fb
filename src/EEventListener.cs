/*
 * Get reuses the object's listener or adds one; when the object receives OnClick, the listener
 * calls onTap with itself and the stored parameter, if onTap is set.
 */
using UnityEngine;

namespace com.rg.RgOne
{
	/// <summary>
	/// 3D物体点击监听
	/// </summary>
	public class EEventListener : MonoBehaviour
	{
		public delegate void TapDelegate(GameObject _go, object _parameter);

		public object parameter;
		public TapDelegate onTap;

		public static EEventListener Get(GameObject _go)
		{
			EEventListener tLis = _go.GetComponent<EEventListener>();
			return tLis != null ? tLis : _go.AddComponent<EEventListener>();
		}

		void OnClick()
		{
			if (onTap != null)
			{
				onTap(gameObject, parameter);
			}
		}
	}
}
