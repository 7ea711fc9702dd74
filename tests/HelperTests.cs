/*
 * Checks that a GACachedRequest returns its body and ticks unchanged, and a Delay that parses to
 * 1500 to 3000.
 */
using System;
using Xunit;

public class HelperTests
{
	[Fact]
	public void CachedRequestGivesBodyTicksAndDelay()
	{
		long ticks = DateTime.Now.AddSeconds(-1.5).Ticks;
		GACachedRequest request = new GACachedRequest("{\"a\":1}", ticks);
		Assert.Equal(new[] { "{\"a\":1}", ticks.ToString() }, request.DataForJSON);
		long delay = long.Parse(request.Delay);
		Assert.InRange(delay, 1500, 3000);
	}
}
