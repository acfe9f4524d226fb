/*
 * When the World component wakes, it builds the game's object tree: a camera, the UI with its main
 * panel and that panel's network and home-menu children, a scene HUD root and the home scene. Once
 * Start runs, it asks the server for the home data.
 */
using UnityEngine;

namespace com.rg.RgOne
{
	/// <summary>
	/// 游戏入口：创建相机、UI与家园场景，向服务器请求家园
	/// </summary>
	public class World : MonoBehaviour
	{
		public static World instance;
		public RgContainer sceneUMain;  //场景HUD根节点

		void Awake()
		{
			instance = this;
			Add<Cam>(transform, "Cam");
			UI tUI = Add<UI>(transform, "UI");
			UMain tMain = Add<UMain>(tUI.transform, "UMain");
			tUI.uMain = tMain;
			tMain.uNetwork = Add<UNetwork>(tMain.transform, "UNetwork");
			// Each component's own Awake has already run inside Add, before any of these fields
			// are assigned, so a component's Awake cannot yet read uMain, uNetwork or mCont.
			tMain.uNetwork.mCont = RgCreator.CreateContainer(tMain.uNetwork, "mCont", 0, 0, RgPanel.Depth.Level7);
			tMain.uHomeMenu = Add<UHomeMenu>(tMain.transform, "UHomeMenu");
			sceneUMain = Add<RgContainer>(transform, "SceneUMain");
			Add<EHomeScene>(transform, "EHomeScene");
		}

		void Start()
		{
			RgNetwork.SendHttp(UI.instance.uMain, "home");
		}

		private static T Add<T>(Transform _parent, string _name) where T : Component, new()
		{
			GameObject tGo = new GameObject(_name);
			tGo.transform.parent = _parent;
			return tGo.AddComponent<T>();
		}
	}
}
