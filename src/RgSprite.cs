/*
 * Atlas sprite widget with uniform scaling, an alpha tween from the current alpha, and a
 * click-listener getter that can add a BoxCollider first.
 */
using UnityEngine;

namespace com.rg.RgOne
{
	/// <summary>
	/// 图集精灵
	/// </summary>
	public class RgSprite : UIWidget
	{
		public string atlas;
		public string spriteName;

		public void SetWHScale(float _scale)
		{
			transform.localScale = Vector3.one * _scale;
		}

		public void SetTweenTowardAlpha(float _to, float _duration, UITweener.Style _style)
		{
			TweenAlpha tTween = UITweener.Begin<TweenAlpha>(gameObject, _duration);
			tTween.from = alpha;
			tTween.to = _to;
			tTween.style = _style;
		}

		/// <summary>
		/// 点击监听，_collider为true时加碰撞器
		/// </summary>
		public UIEventListener GetEventLis(bool _collider, bool _sound, object _param)
		{
			// The collider is added once; later calls reuse it and the same UIEventListener.
			if (_collider && GetComponent<BoxCollider>() == null)
			{
				gameObject.AddComponent<BoxCollider>();
			}
			return UIEventListener.Get(gameObject);
		}
	}
}
