namespace com.rg.RgOne
{
	public class FightBuff
	{
		public FightBuff()
		{
		}

		/// <summary>
		/// Returns the reward text for the given win level. Level 10, values above it and negative
		/// values all give an empty string.
		/// </summary>
		public static string BuffNext(int count)
		{
			string result = string.Empty;
			switch (count)
			{
			case 0:
				result = "体力+5%";
				break;
			case 1:
				result = "体力+5%";
				break;
			case 2:
				result = "攻击+5%";
				break;
			case 3:
				result = "防御+5%";
				break;
			case 4:
				result = "攻速+5%  荣誉+1";
				break;
			case 5:
				result = "体力+5%";
				break;
			case 6:
				result = "攻击+5%";
				break;
			case 7:
				result = "暴击+5%";
				break;
			case 8:
				result = "抵抗+5% 命中+5%";
				break;
			case 9:
				result = "暴击伤害+15%";
				break;
			case 10:
				break;
			}
			return result;
		}

		/// <summary>
		/// Builds the bonus text for the record with the given id. Any bonus whose value is zero is
		/// left out, so a record with every value at zero gives an empty string.
		/// </summary>
		public static string BuffStyle(int count)
		{
			string text = string.Empty;
			if (RDPVPUser.GetById(count).hpRate != 0)
			{
				text = text + "体力 +" + RDPVPUser.GetById(count).hpRate + "%   ";
			}
			if (RDPVPUser.GetById(count).atkRate != 0)
			{
				text = text + "攻击 +" + RDPVPUser.GetById(count).atkRate + "%   ";
			}
			if (RDPVPUser.GetById(count).defRate != 0)
			{
				text = text + "防御 +" + RDPVPUser.GetById(count).defRate + "%   ";
			}
			if (RDPVPUser.GetById(count).spdRate != 0)
			{
				text = text + "攻速 +" + RDPVPUser.GetById(count).spdRate + "%   ";
			}
			if (RDPVPUser.GetById(count).critRate != 0)
			{
				text = text + "暴击 +" + RDPVPUser.GetById(count).critRate + "%   ";
			}
			if (RDPVPUser.GetById(count).critHurtRate != 0)
			{
				text = text + "抵抗 +" + RDPVPUser.GetById(count).critHurtRate + "%   ";
			}
			if (RDPVPUser.GetById(count).hitRate != 0)
			{
				text = text + "命中 +" + RDPVPUser.GetById(count).hitRate + "%   ";
			}
			if (RDPVPUser.GetById(count).hitOffsetRate != 0)
			{
				text = text + "爆伤 +" + RDPVPUser.GetById(count).hitOffsetRate + "%   ";
			}
			// Honour points always come last and get no trailing spaces. Without them, the text
			// ends with the spaces after the last percentage.
			if (RDPVPUser.GetById(count).point != 0)
			{
				text = text + "荣誉 +" + RDPVPUser.GetById(count).point;
			}
			return text;
		}
	}
}
