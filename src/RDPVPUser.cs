/*
 * Streak-bonus rows read as a JSON array from the Resources text asset Data/pvpuser; GetById
 * builds a static id table on its first call and answers every lookup from it.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace com.rg.RgOne
{
	/// <summary>
	/// PVP连胜加成，读 Resources/Data/pvpuser
	/// </summary>
	public class RDPVPUser : RD
	{
		public int id;
		public int hpRate;
		public int atkRate;
		public int defRate;
		public int spdRate;
		public int critRate;
		public int critHurtRate;
		public int hitRate;
		public int hitOffsetRate;
		public int point;

		private static Dictionary<int, RDPVPUser> mDic;

		public static RDPVPUser GetById(int _id)
		{
			// Loaded once; a later row with a repeated id replaces the earlier one, and an unknown
			// id gives null.
			if (mDic == null)
			{
				mDic = new Dictionary<int, RDPVPUser>();
				TextAsset tText = (TextAsset)Resources.Load("Data/pvpuser", typeof(TextAsset));
				foreach (RDPVPUser tUser in JsonMapper.ToObject<List<RDPVPUser>>(tText.text))
				{
					mDic[tUser.id] = tUser;
				}
			}
			RDPVPUser tResult;
			return mDic.TryGetValue(_id, out tResult) ? tResult : null;
		}
	}
}
