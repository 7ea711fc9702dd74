// Stand-in for the appnext ad SDK's Interstitial: mainmenu only declares a field of it.
namespace appnext
{
	public class Interstitial { }
}
