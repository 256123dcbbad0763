/*
 * Checks that ok gives no result until items are chosen, then ends the pharaoh scene well.
 */
using Xunit;

namespace Tests.Games
{
	public class FaraonDecorTests
	{
		[Fact]
		public void DressingThePharaohThenOkEndsGood()
		{
			Play.Scene("FaraonDecor");
			Play.Do("click ok", "click hair_button", "wait 0.5", "click eye_button", "wait 0.5", "click hairSmall3", "wait 0.5");
			Assert.Equal(-1, Play.Result);
			Play.Do("click ok", "wait 0.5");
			Assert.Equal(1, Play.Result);
		}
	}
}
