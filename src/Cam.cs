/*
 * Keeps the last-woken camera and its own transform in static reach.
 */
using UnityEngine;

namespace com.rg.RgOne
{
	public class Cam : MonoBehaviour
	{
		public static Cam instance;
		public Transform cameraSceneTf;

		void Awake()
		{
			instance = this;
			cameraSceneTf = transform;
		}
	}
}
