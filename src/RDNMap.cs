namespace com.rg.RgOne
{
	/// <summary>
	/// 世界地图
	/// </summary>
	public class RDNMap : RD
	{
	}
}
