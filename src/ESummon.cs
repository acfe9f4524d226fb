using UnityEngine;

namespace com.rg.RgOne
{
	/// <summary>
	/// 召唤界面，放1级的建筑模型
	/// </summary>
	public class ESummon : MonoBehaviour
	{
	}
}
