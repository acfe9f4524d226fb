/*
 * Tweens one float property across a list of materials: Begin records each material's starting
 * value, and OnUpdate sets each to a blend between that start and the shared target.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.RgOne
{
	/// <summary>
	/// 材质属性渐变
	/// </summary>
	public class RgTweenShader : UITweener
	{
		private List<Material> mMaterials;
		private List<float> mFrom;
		private string mProperty;
		private float mTo;

		public static RgTweenShader Begin(GameObject _go, float _duration, List<Material> _materials, string _property,
			float _to, UITweener.Style _style)
		{
			RgTweenShader tTween = UITweener.Begin<RgTweenShader>(_go, _duration);
			tTween.mMaterials = _materials;
			tTween.mFrom = _materials.ConvertAll(m => m.GetFloat(_property));
			tTween.mProperty = _property;
			tTween.mTo = _to;
			tTween.style = _style;
			return tTween;
		}

		protected override void OnUpdate(float _factor, bool _isFinished)
		{
			for (int i = 0; i < mMaterials.Count; i++)
			{
				// mFrom lines up with mMaterials by index; at factor 0.25, a value going from 0 to
				// 1 is set to 0.25.
				mMaterials[i].SetFloat(mProperty, Mathf.Lerp(mFrom[i], mTo, _factor));
			}
		}
	}
}
