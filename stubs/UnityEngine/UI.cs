// Stand-in for the UnityEngine.UI namespace: TestSdk.cs imports it and uses nothing from it.
namespace UnityEngine.UI
{
	internal static class Namespace { }
}
