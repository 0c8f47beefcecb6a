// Stands in for the Unity engine: attributes, enums, and the namespaces the scripts only import.
using System;

namespace UnityEngine
{
	/// <summary>
	/// The inspector attributes here discard their arguments, and each enum holds only a few of
	/// Unity's members.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public enum ForceMode { Force = 0, Impulse = 1 }
	public enum KeyCode { Escape = 27, W = 119 }
	public enum QueryTriggerInteraction { Ignore }
	public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}

namespace UnityEngine.SceneManagement { public class SceneManager { } }
namespace UnityEngine.Advertisements { public class Advertisement { } }
namespace UnityEngine.SocialPlatforms { public interface ISocialPlatform { } }
namespace UnityEngineInternal { public class MathfInternal { } }
