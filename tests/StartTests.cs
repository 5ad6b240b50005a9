using System;
using System.IO;
using System.Linq;
using Device;
using NordeRo.GlobalBooker.Models;
using Realms;
using Xunit;

namespace GlobalBooker.Tests
{
	/// <summary>The branded apps start on the stand-in phone as Android starts them.</summary>
	[Collection("app")]
	public class StartTests
	{
		private static string NewDataRoot() => Path.Combine(Path.GetTempPath(), "globalbooker-tests", Guid.NewGuid().ToString("N"));

		[Theory]
		[InlineData("001_EldeNo", "CCMG")]
		[InlineData("002_DorsaRen", "CCCG")]
		public void BrandedAppStartsWithItsConfig(string app, string systemGroup)
		{
			using var phone = Phone.Launch(app, NewDataRoot());

			var screen = phone.Screen();
			Assert.Contains("state: started", screen);
			Assert.Contains("SystemGroup: " + systemGroup, screen);
		}

		[Fact]
		public void MelnoVelHasNoApplicationToStart()
		{
			Assert.Throws<InvalidOperationException>(() => Phone.Launch("004_MelnoVel", NewDataRoot()));
		}

		[Fact]
		public void SecondStartFindsTheSettingsTheFirstStored()
		{
			var dataRoot = NewDataRoot();
			var realmFile = Path.Combine(dataRoot, "com.nordero.eldeno", "files", "appdata.realm");
			int StoredSettings() => Realm.GetInstance(new RealmConfiguration().ConfigWithPath(realmFile)).All<LocalSettings>().Count();

			using (Phone.Launch("001_EldeNo", dataRoot))
			{
			}
			Assert.Equal(1, StoredSettings());

			using (Phone.Launch("001_EldeNo", dataRoot))
			{
			}
			Assert.Equal(1, StoredSettings());
		}
	}
}
