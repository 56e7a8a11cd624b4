/*
 * Checks the trial and licence rules by running each case with a chosen trial stamp through
 * CoreEnvironment.WithTrialStamp, which restores the previous value afterwards. With no stamp, the
 * core is an unexpired retail trial with every menu command available. A stamp dated past the
 * allowed days, with the usage count at its limit, leaves only two commands. The last test shows
 * that a product key does not make the version licensed.
 */
using System;
using System.Collections;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Core
{
	[Collection("PhotoSystem")]
	public class LicenseTests
	{
		[Fact]
		public void FreshInstallIsAnUnexpiredTrialWithEveryRetailCommandAvailable()
		{
			string unused = CoreEnvironment.Root;
			CoreEnvironment.WithTrialStamp(null, () =>
			{
				Assert.Equal("Retail", PhotoSystem.Package);
				Assert.False(License.IsLicensedVersion());
				Assert.True(License.ActivationRights);
				Assert.False(License.TrialExpired(false));
				foreach (DictionaryEntry entry in CommandSystem.MenuIndex)
					Assert.True(((BaseCommand)entry.Value).IsAvailable(false), (string)entry.Key);
			});
		}

		[Fact]
		public void StampPastTheAllowedDaysAndUsagesLeavesOnlyTheExpiredCommands()
		{
			// The first run is placed five days beyond the allowed trial days, so the trial is
			// over by date.
			DateTime firstRun = DateTime.Now.AddDays(-(License.TrialDaysAllowed21 + 5));
			byte[] stamp = new byte[] { 0, 27, 0, 0, 65, 21, 223, 0, 0, 12 };
			// Only the day, usage-count, year-offset-from-1990 and month positions are set by
			// code; the other bytes stay as written.
			stamp[0] = (byte)firstRun.Day;
			stamp[2] = (byte)License.TrialUsagesAllowed;
			stamp[3] = (byte)(firstRun.Year - 1990);
			stamp[7] = (byte)firstRun.Month;

			CoreEnvironment.WithTrialStamp(stamp, () =>
			{
				Assert.True(License.TrialExpired(false));
				ArrayList available = new ArrayList();
				foreach (DictionaryEntry entry in CommandSystem.MenuIndex)
				{
					BaseCommand command = (BaseCommand)entry.Value;
					if (command.IsAvailable(false))
						available.Add(command.Name);
				}
				available.Sort();
				Assert.Equal(new string[] { "BuyPrints", "Tutorial" }, (string[])available.ToArray(typeof(string)));
			});
		}

		[Fact]
		public void NoProductKeyIsAccepted()
		{
			string unused = CoreEnvironment.Root;
			Assert.False(ProductKeys.IsValidKey("ABCD-EFGH-JKLM-NPQR"));

			object savedKey = Config.GetValue("Product Key");
			try
			{
				Config.SetValue("Product Key", "2345-6789-ABCD-EFGH");
				Assert.False(License.IsLicensedVersion());
			}
			finally
			{
				// The saved key is written back so other tests see the same configuration.
				Config.SetValue("Product Key", savedKey);
			}
		}
	}
}
