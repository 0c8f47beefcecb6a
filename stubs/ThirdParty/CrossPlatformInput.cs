// Stands in for Standard Assets' cross-platform input, which the scripts only import.
namespace UnityStandardAssets.CrossPlatformInput
{
	public class CrossPlatformInputManager { }
}
