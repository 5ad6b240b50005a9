using Xunit;

namespace GlobalBooker.Tests
{
	/// <summary>Start, sign in, register, sign out.</summary>
	public class Jobs5Tests : PhoneJob
	{
		public Jobs5Tests(App app) : base(app)
		{
		}

		[Fact]
		public void J3_EmailLoginOpensHome()
		{
			var phone = LogIn();

			var screen = phone.Screen();
			Assert.Contains("activity: HomeActivity", screen);
		}
	}
}
