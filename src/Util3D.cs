/*
 * Renderer and effect helpers: turn shadow casting and receiving off for a whole hierarchy, and
 * spawn a prefab from Resources under a parent.
 */
using UnityEngine;

namespace com.rg.RgOne
{
	/// <summary>
	/// 3D工具
	/// </summary>
	public class Util3D
	{
		//去掉阴影
		public static void RemoveShadowSet(GameObject _go)
		{
			foreach (Renderer tRen in _go.GetComponentsInChildren<Renderer>())
			{
				tRen.castShadows = false;
				tRen.receiveShadows = false;
			}
		}

		//在parent下的position播放特效
		public static GameObject PlayParticleEffect(Transform _parent, string _path, Vector3 _position)
		{
			GameObject tEffect = Object.Instantiate(Resources.Load(_path, typeof(GameObject))) as GameObject;
			tEffect.transform.parent = _parent;
			// Parenting comes first and position is set in world space, so the parent's placement
			// does not shift the given point.
			tEffect.transform.position = _position;
			return tEffect;
		}
	}
}
