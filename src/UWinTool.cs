/*
 * Builds alert boxes: a Level7 container under the given parent holds a text label and an OK
 * button, plus a cancel button on request; each button runs its callback and may then close the
 * alert.
 */
using UnityEngine;

namespace com.rg.RgOne
{
	/// <summary>
	/// 弹窗工具
	/// </summary>
	public class UWinTool
	{
		/// <summary>
		/// 提示框：文字加确定按钮，_buttons为2时加取消按钮；点击执行回调，_autoClose时关闭提示框
		/// </summary>
		public static RgContainer ShowSubmitAlert(RgContainer _parent, string _text, int _depth, MDele.MCallback _ok = null,
			MDele.MCallback _cancel = null, int _buttons = 1, bool _autoClose = true)
		{
			RgContainer tAlert = RgCreator.CreateContainer(_parent, "SubmitAlert", 0, 0, RgPanel.Depth.Level7);
			GameObject tLabelGo = new GameObject("Label");
			tLabelGo.transform.parent = tAlert.transform;
			tLabelGo.AddComponent<UILabel>().text = _text;
			AddButton(tAlert, "BtnOk", _ok, _autoClose);
			// Any _buttons value other than 2 gives only the OK button.
			if (_buttons == 2)
			{
				AddButton(tAlert, "BtnCancel", _cancel, _autoClose);
			}
			return tAlert;
		}

		private static void AddButton(RgContainer _alert, string _name, MDele.MCallback _callback, bool _autoClose)
		{
			RgSprite tBtn = RgCreator.CreateSprite(_alert, "internalNGUI/Atlas/Base/Base", _name, 0, 0, 0, UIWidget.Pivot.Center);
			tBtn.GetEventLis(true, true, null).onClick += delegate(GameObject _obj)
			{
				if (_callback != null) _callback();
				// The callback runs before the alert is passed to UtilG.Destory, so it can still
				// reach the alert's nodes.
				if (_autoClose) UtilG.Destory(_alert);
			};
		}
	}
}
