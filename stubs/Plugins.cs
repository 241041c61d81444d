// Stand-ins for third-party plug-ins that can't be had here: the CnControls on-screen joystick,
// and the Soomla store and Google Play Games namespaces, which the scripts import and never call.
using UnityEngine;

namespace CnControls
{
	public class VirtualAxis
	{
		public float Value;
	}

	/// <summary>The on-screen joystick, on the joystick object; its axes are shared statics.</summary>
	public class SimpleJoystick : MonoBehaviour
	{
		public static VirtualAxis HorizintalAxis = new VirtualAxis();
		public static VirtualAxis VerticalAxis = new VirtualAxis();
		public static RectTransform _stickTransform;
		public static Vector2 _initialStickPosition;

		void Awake()
		{
			_stickTransform = GetComponent<RectTransform>();
			_initialStickPosition = _stickTransform.anchoredPosition;
		}
	}
}

namespace Soomla { internal static class Namespace { } }

namespace Soomla.Store { internal static class Namespace { } }

namespace GooglePlayGames { internal static class Namespace { } }
