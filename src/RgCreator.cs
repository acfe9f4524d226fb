/*
 * Builds UI nodes: each new GameObject goes under the given container, is placed at the local
 * position, reset to identity rotation and unit scale, and then gets the requested component.
 */
using UnityEngine;

namespace com.rg.RgOne
{
	/// <summary>
	/// 创建UI节点
	/// </summary>
	public class RgCreator
	{
		public static RgContainer CreateContainer(RgContainer _parent, string _name, float _x, float _y,
			RgPanel.Depth _depth = RgPanel.Depth.Level1, float _z = 0)
		{
			RgContainer tCont = Create<RgContainer>(_parent, _name, _x, _y, _z);
			tCont.depth = _depth;
			return tCont;
		}

		public static RgSprite CreateSprite(RgContainer _parent, string _atlas, string _spriteName, float _x, float _y,
			int _depth, UIWidget.Pivot _pivot, float _z = 0)
		{
			// The GameObject is named after the sprite, so names such as BtnOk or BtnUpLeave are
			// what a path search matches.
			RgSprite tSprite = Create<RgSprite>(_parent, _spriteName, _x, _y, _z);
			tSprite.atlas = _atlas;
			tSprite.spriteName = _spriteName;
			return tSprite;
		}

		private static T Create<T>(RgContainer _parent, string _name, float _x, float _y, float _z) where T : Component, new()
		{
			GameObject tGo = new GameObject(_name);
			Transform tTf = tGo.transform;
			// A null parent leaves the object at the scene root, where the position is also its
			// world position.
			if (_parent != null)
			{
				tTf.parent = _parent.transform;
			}
			tTf.localPosition = new Vector3(_x, _y, _z);
			tTf.localRotation = Quaternion.identity;
			tTf.localScale = Vector3.one;
			return tGo.AddComponent<T>();
		}
	}
}
