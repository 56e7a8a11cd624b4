using System;

namespace PhotoFinaleCore
{
	/// <summary>
	/// The trial licence. The first run writes a stamp (LicenseForm.LicenseCheck): the 10 bytes of
	/// value "CurrentVersion" under HKLM SOFTWARE\Microsoft\ODBC, with the day of the first run at
	/// offset 0, the usage count at 2, the year - 1990 at 3 and the month at 7. The trial runs for
	/// TrialDaysAllowed21 days and then for the usages left of TrialUsagesAllowed; a clock set back
	/// behind the last write of one of the date verification files ends it at once.
	/// </summary>
	public class License
	{
		private License()
		{
		}

		private const string StampKey = @"SOFTWARE\Microsoft\ODBC";
		private const string StampValue = "CurrentVersion";

		public const long TrialDaysAllowed21 = 21;
		public const long TrialUsagesAllowed = 30;
		/// <summary>
		/// The usage count a new stamp starts with.
		/// </summary>
		public const byte ProductStamp = 0;

		// Files the system rewrites often; one written after "now" means the clock was set back.
		public const string XPDateVerficationFile1 = @"C:\WINDOWS\system32\config\software";
		public const string XPDateVerficationFile2 = @"C:\WINDOWS\system32\config\system";
		public const string XPDateVerficationFile3 = @"C:\WINDOWS\SoftwareDistribution\ReportingEvents.log";
		public const string Win98DateVerficationFile1 = @"C:\WINDOWS\USER.DAT";
		public const string Win98DateVerficationFile2 = @"C:\WINDOWS\SYSTEM.DAT";
		public const string Win98DateVerficationFile3 = @"C:\WINDOWS\WIN386.SWP";

		/// <summary>
		/// True only when a product key was validated: in this session, or the key saved in the
		/// settings. A fresh install has no key.
		/// </summary>
		public static bool IsLicensedVersion()
		{
			try
			{
				if (ProductKeys.ProductKeyEnteredSuccessfully == 24)
					return true;
				string key = Config.GetValue("Product Key") as string;
				return key != null && key != "" && ProductKeys.IsValidKey(key);
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
				return false;
			}
		}

		/// <summary>
		/// Whether this process may write the trial stamp (administrator rights on Windows).
		/// </summary>
		public static bool ActivationRights
		{
			get
			{
				RegistryKeyWrapper hklm = null;
				RegistryKeyWrapper key = null;
				try
				{
					hklm = new RegistryKeyWrapper("LM");
					key = hklm.OpenSubKey(StampKey, true);
					if (key == null)
						key = hklm.CreateSubKey(StampKey);
					return key != null;
				}
				catch (UnauthorizedAccessException)
				{
					return false;
				}
				catch (System.Security.SecurityException)
				{
					return false;
				}
				finally
				{
					if (key != null) key.Close();
					if (hklm != null) hklm.Close();
				}
			}
		}

		/// <summary>
		/// The same reckoning as LicenseForm.LicenseCheck, read only: the stamp is not changed.
		/// False while licensed, and before the first run has written a stamp.
		/// </summary>
		public static bool TrialExpired(bool promptUser)
		{
			try
			{
				if (IsLicensedVersion())
					return false;

				byte[] bytes = ReadStamp();
				if (bytes == null || bytes.Length < 8)
					return false;

				DateTimeWrapper dtToday = DateTimeWrapper.Now;
				DateTimeWrapper dtFirstRun = new DateTimeWrapper((int)bytes[3], (int)bytes[7], (int)bytes[0], "");
				long daysUsed = (dtToday.Ticks - dtFirstRun.Ticks) / TimeSpan.TicksPerDay;
				long daysLeft = TrialDaysAllowed21 - daysUsed;
				long usagesLeft = TrialUsagesAllowed - bytes[2];

				if (ClockSetBack())
				{
					daysLeft = 0;
					usagesLeft = 0;
				}

				return daysLeft <= 0 && usagesLeft <= 0;
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
				return false;
			}
		}

		private static byte[] ReadStamp()
		{
			RegistryKeyWrapper hklm = null;
			RegistryKeyWrapper key = null;
			try
			{
				hklm = new RegistryKeyWrapper("LM");
				key = hklm.OpenSubKey(StampKey);
				if (key == null)
					return null;
				return key.GetValue(StampValue) as byte[];
			}
			finally
			{
				if (key != null) key.Close();
				if (hklm != null) hklm.Close();
			}
		}

		/// <summary>
		/// LicenseForm.CheaterCheck's test: a verification file that exists and was written later
		/// than now.
		/// </summary>
		private static bool ClockSetBack()
		{
			string[] files = new string[] {
				XPDateVerficationFile1, XPDateVerficationFile2, XPDateVerficationFile3,
				Win98DateVerficationFile1, Win98DateVerficationFile2, Win98DateVerficationFile3 };
			DateTimeWrapper now = DateTimeWrapper.Now;
			foreach (string file in files)
			{
				if (FileWrapper.Exists(file) && DateTimeWrapper.Compare(now, FileWrapper.GetLastWriteTime(file)) < 0)
					return true;
			}
			return false;
		}
	}
}
