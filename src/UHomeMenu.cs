/*
 * Building menu that starts hidden; UpdateMenu remembers the chosen building, shows its name and
 * level and reveals the menu, and its button sends UpLeave to that building's house.
 */
using UnityEngine;

namespace com.rg.RgOne
{
	/// <summary>
	/// 建筑菜单
	/// </summary>
	public class UHomeMenu : RgContainer
	{
		private UILabel mLabel;
		private RDBuild.RDBuildItem mBuild;

		void Awake()
		{
			GameObject tLabelGo = new GameObject("Label");
			tLabelGo.transform.parent = transform;
			mLabel = tLabelGo.AddComponent<UILabel>();
			RgSprite tBtn = RgCreator.CreateSprite(this, "internalNGUI/Atlas/Base/Base", "BtnUpLeave", 0, -60, 0, UIWidget.Pivot.Center);
			tBtn.GetEventLis(true, true, null).onClick += delegate(GameObject _obj)
			{
				// mBuild is set only by UpdateMenu, so this button needs the menu to have been
				// opened first.
				EHomeScene.instance.GetHouse(mBuild.idEnum).UpLeave(UI.instance.uMain);
			};
			active = false;
		}

		public void UpdateMenu(RDBuild.RDBuildItem _build)
		{
			mBuild = _build;
			mLabel.text = _build.name + " Lv." + _build.lv;
			active = true;
		}
	}
}
