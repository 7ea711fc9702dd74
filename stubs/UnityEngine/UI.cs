// Stand-in for the UnityEngine.UI namespace: testSdk.cs imports it and uses nothing from it.
namespace UnityEngine.UI
{
	internal static class Namespace { }
}
