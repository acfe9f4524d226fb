/*
 * Seven depth levels that containers store; alerts use Level7.
 */
namespace com.rg.RgOne
{
	public class RgPanel
	{
		public enum Depth
		{
			Level1,
			Level2,
			Level3,
			Level4,
			Level5,
			Level6,
			Level7
		}
	}
}
