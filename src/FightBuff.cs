/*
 * Builds display text for PvP fight buffs. BuffNext maps a step count to a fixed description of a
 * bonus, and BuffStyle joins the nonzero bonus fields of one RDPVPUser record into a single line.
 * Both methods are static and keep no state.
 */
namespace com.rg.RgOne
{
	public class FightBuff
	{
		public FightBuff()
		{
		}

		public static string BuffNext(int count)
		{
			string result = string.Empty;
			// Counts 0 through 9 each map to a label, while 10 and any other value leave the
			// result empty; for example, count 4 yields the entry pairing attack speed with honor.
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

		public static string BuffStyle(int id)
		{
			string text = string.Empty;
			// Each check calls GetById(id) again, and a zero field adds nothing, so a record whose
			// fields are all zero gives an empty string.
			if (RDPVPUser.GetById(id).hpRate != 0)
			{
				text = text + "体力 +" + RDPVPUser.GetById(id).hpRate + "%   ";
			}
			if (RDPVPUser.GetById(id).atkRate != 0)
			{
				text = text + "攻击 +" + RDPVPUser.GetById(id).atkRate + "%   ";
			}
			if (RDPVPUser.GetById(id).defRate != 0)
			{
				text = text + "防御 +" + RDPVPUser.GetById(id).defRate + "%   ";
			}
			if (RDPVPUser.GetById(id).spdRate != 0)
			{
				text = text + "攻速 +" + RDPVPUser.GetById(id).spdRate + "%   ";
			}
			if (RDPVPUser.GetById(id).critRate != 0)
			{
				text = text + "暴击 +" + RDPVPUser.GetById(id).critRate + "%   ";
			}
			if (RDPVPUser.GetById(id).critHurtRate != 0)
			{
				text = text + "抵抗 +" + RDPVPUser.GetById(id).critHurtRate + "%   ";
			}
			if (RDPVPUser.GetById(id).hitRate != 0)
			{
				text = text + "命中 +" + RDPVPUser.GetById(id).hitRate + "%   ";
			}
			if (RDPVPUser.GetById(id).hitOffsetRate != 0)
			{
				text = text + "爆伤 +" + RDPVPUser.GetById(id).hitOffsetRate + "%   ";
			}
			// Points are appended last without the trailing spaces that separate the rate entries,
			// so hpRate 5 with point 1 gives "体力 +5%   荣誉 +1".
			if (RDPVPUser.GetById(id).point != 0)
			{
				text = text + "荣誉 +" + RDPVPUser.GetById(id).point;
			}
			return text;
		}
	}
}
