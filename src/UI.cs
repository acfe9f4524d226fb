/*
 * Holds the last-woken UI root statically, with its main UI reference.
 */
using UnityEngine;

namespace com.rg.RgOne
{
	public class UI : MonoBehaviour
	{
		public static UI instance;
		public UMain uMain;

		void Awake()
		{
			instance = this;
		}
	}
}
