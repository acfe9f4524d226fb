/*
 * Owns the home buildings. InitBuild destroys every current house and creates one per entry of
 * Dt.inst.dBuild.buildList; GetHouse looks a house up by building id; HouseClicked opens the
 * building menu with that house's data. Awake sets the static instance these are reached through.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.RgOne
{
	/// <summary>
	/// 家园场景：建筑的父节点
	/// </summary>
	public class EHomeScene : MonoBehaviour
	{
		public static EHomeScene instance;
		public static bool friendHome;  //是否在看好友的家
		private List<EHomeAIHouse> mHouses = new List<EHomeAIHouse>();

		void Awake()
		{
			instance = this;
		}

		/// <summary>
		/// 按Dt.inst.dBuild重建所有建筑
		/// </summary>
		public void InitBuild()
		{
			foreach (EHomeAIHouse tHouse in mHouses)
			{
				UtilG.Destory(tHouse.cont);
				Destroy(tHouse.gameObject);
			}
			mHouses.Clear();
			foreach (RDBuild.RDBuildItem tItem in Dt.inst.dBuild.buildList)
			{
				mHouses.Add(EHomeAIHouse.Create(this, tItem));
			}
		}

		public EHomeAIHouse GetHouse(Cf.BuildEnum _id)
		{
			// Returns the first house with that id, or null when none matches.
			return mHouses.Find(h => h.mBuildEnum == _id);
		}

		//点击建筑打开菜单
		public void HouseClicked(GameObject _go, object _idEnum)
		{
			UI.instance.uMain.uHomeMenu.UpdateMenu(GetHouse((Cf.BuildEnum)_idEnum).data);
		}

		public void InitLightMap()
		{
			foreach (Renderer tRen in GetComponentsInChildren<Renderer>())
			{
				tRen.lightmapIndex = 0;
			}
		}
	}
}
