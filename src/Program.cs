using System;
using System.Diagnostics;
using System.IO;
using QuabeNix.Diagnostics;
using QuabeNix.License;
using QuabeNix.Products;
using Microsoft.Win32;

namespace QuabeNix.ZALVOTODeploy
{
	internal static class Program
	{
		static Program()
		{
			try
			{
				ProgramInfo.Initialize<DeployProgramInfo>(true);
			}
			catch (Exception ex)
			{
				var exception = ex;

				// Walks the inner-exception chain so a missing file wrapped by other exceptions is
				// still reported by name. LogAndExit ends in FailFast, so the first match is the
				// only one reported.
				while (exception != null)
				{
					if (exception is System.IO.FileNotFoundException fnf)
					{
						LogAndExit(fnf, "File could not be loaded: " + fnf.FileName + " - " + ex.Message);
					}

					exception = exception.InnerException;
				}

				LogAndExit(ex, "");
			}
		}

		public static IProductProgramInfo Info => ProductProgramInfo.Root;

		/// <summary>
		/// Force freeware mode, ignoring any license key.
		/// </summary>
		static bool IsFreeModeOverride => Registry.GetValue(System.IO.Path.Combine("HKEY_LOCAL_MACHINE", AppInfo.Entry.ProductRegistryPath), "Free Mode Override", null).Reflect().AsBool();

		public static AALicense License { get; private set; }

		private static void LogAndExit(Exception ex, string message)
		{
			try
			{
				// Most of our startup functionality is kind of weird and buggy due to its brittle nature, so to actually get the output of particularly fatal errors we need to log it.
				string logDirectory = Environment.ExpandEnvironmentVariables(@"%ProgramData%\QuabeNix\ZALVOTO Deploy"); // INTENTIONAL
				Directory.CreateDirectory(logDirectory);
				File.WriteAllText(System.IO.Path.Combine(logDirectory, "crash.log"), ex.GetFullStackTrace());
			}
			catch (Exception)
			{
			}

			// Write to the Windows event log.
			try
			{
				EventLog eventLog = new EventLog("Application") { Source = "ZALVOTO Deploy" };
				eventLog.WriteEntry(message + "\r\n" + ex.GetFullStackTrace(), EventLogEntryType.Error);
			}
			catch (Exception)
			{
			}

			// FailFast ends the process without running finally blocks or handlers, so both logs
			// are written first. Each write has its own try so that one failing does not skip the
			// other.
			Environment.FailFast(message, ex);
		}

		[STAThread]
		public static int Main(string[] args)
		{
			// Exit code 0 lets setup continue. Exit code 1 means the user stopped at the
			// expired-license prompt.
			if (!PromptToContinue())
			{
				return 1;
			}

			return 0;
		}

		/// <summary>
		/// Validates the license key (if present) to determine if the setup prep tool can proceed.
		/// </summary>
		private static bool PromptToContinue()
		{
			try
			{
				// A missing value reads as empty, which means no license check is made.
				string licenseKey = Registry.GetValue(AppInfo.Entry.ProductRegistryPathLocalMachine, "License", "").AsString().Trim();

				// If there's no license key or we're in freeware, there's nothing else to check.
				if (licenseKey.IsEmpty() || IsFreeModeOverride)
				{
					return true;
				}

				// Parse the user-entered key.
				License = AALicense.Parse(licenseKey, ProductCode.ZALVOTODeploy.ToString(), AppInfo.Executing.BuildDate);

				// Check if the license is expired.
				if (License.IsFullExpired)
				{
					// Decide whether to prompt the user and continue.
					var window = new MainSetupPrepWindow();
					new App().Run(window);
					// ShutdownStop starts true, so only Continue or an accepted license key
					// returns true here.
					return !window.ShutdownStop;
				}

				return true;
			}
			catch (Exception ex)
			{
				Log.Current.Error(ex);
			}

			// Failures while reading or parsing the key are logged and never block setup.
			return true;
		}
	}
}
