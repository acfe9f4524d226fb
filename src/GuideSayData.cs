/*
 * Plain holder for one guide dialogue line; its nine fields follow the order and types of the
 * nine-item guide data arrays.
 */
namespace com.rg.RgOne
{
	/// <summary>
	/// 一句引导对白
	/// </summary>
	public class GuideSayData
	{
		public int leftId;
		public int rightId;
		public string sayStr;
		public string soundName;
		public bool whoSay;
		public int leftFaceId;
		public int rightFaceId;
		public bool isLeftTween;
		public bool isRightTween;
	}
}
