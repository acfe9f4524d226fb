/*
 * Base UI node: active mirrors the GameObject's own flag, SetRot and SetScale set rotation and
 * uniform scale, the scale tween starts from the present scale, and RegisterDelay runs a callback
 * after a wait.
 */
using System.Collections;
using UnityEngine;

namespace com.rg.RgOne
{
	/// <summary>
	/// UI容器
	/// </summary>
	public class RgContainer : MonoBehaviour
	{
		public RgPanel.Depth depth = RgPanel.Depth.Level1;

		public bool active
		{
			get { return gameObject.activeSelf; }
			set { gameObject.SetActive(value); }
		}

		public void SetRot(Quaternion _rot)
		{
			transform.rotation = _rot;
		}

		public void SetScale(float _scale)
		{
			transform.localScale = Vector3.one * _scale;
		}

		public void SetTweenTowardScale(float _to, float _duration, UITweener.Style _style)
		{
			TweenScale tTween = UITweener.Begin<TweenScale>(gameObject, _duration);
			tTween.from = transform.localScale;
			tTween.to = Vector3.one * _to;
			tTween.style = _style;
		}

		/// <summary>
		/// 延时回调
		/// </summary>
		public void RegisterDelay(MDele.MCallback _callback, float _seconds)
		{
			// The coroutine runs on this component, so deactivating or destroying the object drops
			// the pending callback; WaitForSeconds follows scaled game time.
			StartCoroutine(Delay(_callback, _seconds));
		}

		private IEnumerator Delay(MDele.MCallback _callback, float _seconds)
		{
			yield return new WaitForSeconds(_seconds);
			_callback();
		}
	}
}
