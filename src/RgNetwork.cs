/*
 * Sends a GET request for an action, waits for it in a coroutine on the given UMain, and passes
 * the action, body text and any error to RgDataDecode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.RgOne
{
	/// <summary>
	/// 与服务器通讯
	/// </summary>
	public class RgNetwork
	{
		public static void SendHttp(UMain _uMain, string _ac, string _params = "")
		{
			_uMain.StartCoroutine(Send(_uMain, _ac, _params));
		}

		private static IEnumerator Send(UMain _uMain, string _ac, string _params)
		{
			// _params is appended as is, so it must start with '&', as in "&id=3"; the session key
			// from Dt.inst.dSgUsk always comes last.
			WWW tWww = new WWW(Cf.serverUrl + "?ac=" + _ac + _params + "&usk=" + Dt.inst.dSgUsk);
			yield return tWww;
			Dictionary<object, object> tResponse = new Dictionary<object, object>();
			tResponse["ac"] = _ac;
			tResponse["data"] = tWww.text;
			tResponse["actionCode"] = 0;
			if (!string.IsNullOrEmpty(tWww.error))
			{
				tResponse["error"] = tWww.error;
			}
			RgDataDecode.DecodeHttp(_uMain, tResponse);
		}
	}
}
