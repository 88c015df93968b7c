namespace Tortetra.ALRILIX.Framework.Protection
{
	using System;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Thin wrapper over the native licence library. SimpleInit starts the licence server. The
	/// licence getters call IsModuleAvailable on every read and cache nothing.
	/// </summary>
	public static class DefenderBind {
		/// <summary>
		///  initialize the licence server
		/// </summary>
		/// <returns>1 in case of success, 0 in case of error</returns>
		[DllImport("DukeQt.dll")]
		public static extern int StartLicenceSimple();

		/// <summary>
		///  Module availability checker
		/// </summary>
		/// <param name="featureId">Product id of the required application/module</param>
		/// <returns>1 in case of success, 0 in case of error</returns>
		[DllImport("DukeQt.dll")]
		public static extern int IsModuleAvailable(int featureId);

		/// <summary>
		/// Close the licence server
		/// </summary>
		[DllImport("DukeQt.dll")]
		public static extern void ReleaseLicence();

		/// <summary>
		/// Global test and retrieve command line arg -staging
		/// </summary>
		[DllImport("DukeQt.dll")]
		public static extern int TestAndSetStagingEnvironment(string arg);
		
		/// <summary>
		/// Product ids, needed for the availability checks
		/// </summary>
		public enum eTechLicences
		{
			STUDENT_VERSION = 415,
			TRY_OUT_VERSION = 466,

			DFORM_USER = 10000,
			DFORM_SCS = 10200,
			DFORM_BUILDER = 702,
		}

		/// <summary>
		/// gets the licence type available for the current application
		/// </summary>
		public static eLicence Licence {
			get {
				// The edition is chosen by an exact match on Application.ProductName. Any other
				// product name yields None without querying the dongle.
				if (Application.ProductName == "Design Forms Builder") {
					return DefenderBind.BuilderLicence;
				} else if (Application.ProductName == "Design Forms User") {
					// IsSCS defaults to false, so it must be set before Licence is read, or the
					// User module id is checked instead of the SCS one.
					if (IsSCS) {
						return DefenderBind.SCSLicence;
					} else {
						return DefenderBind.UserLicence;
					}
				} else {
					// not a supported application
					return eLicence.None;
				}
			}
		}

		/// <summary>
		/// Returns the licence for the user
		/// </summary>
		public static eLicence UserLicence {
			get {
				// Order matters: student and try-out ids are tested before the full module. A
				// dongle carrying both therefore yields Student or Demo, never Full.
				if (DefenderBind.IsModuleAvailable((int)DefenderBind.eTechLicences.STUDENT_VERSION) == 1) {
					// student
					return eLicence.Student;
				} else if (DefenderBind.IsModuleAvailable((int)DefenderBind.eTechLicences.TRY_OUT_VERSION) == 1) {
					// demo
					return eLicence.Demo;
				} else if (DefenderBind.IsModuleAvailable((int)DefenderBind.eTechLicences.DFORM_USER) == 1) {
					// Design Forms User
					return eLicence.Full;
				} else if (DateTime.Now.Date <= DemoExpiration.Date) {
					// Falls back to Demo only while the local date is on or before DemoExpiration.
					// Time of day is ignored on both sides.
					return eLicence.Demo;
				} else {
					// no licence, this is unexpected: we should have a licence check
					return eLicence.None;
				}
			}
		}

		/// <summary>
		/// Returns the licence for the builder
		/// </summary>
		public static eLicence BuilderLicence {
			get {
				if (DefenderBind.IsModuleAvailable((int)DefenderBind.eTechLicences.STUDENT_VERSION) == 1) {
					//student
					return eLicence.Student;
				} else if (DefenderBind.IsModuleAvailable((int)DefenderBind.eTechLicences.TRY_OUT_VERSION) == 1) {
					// demo
					return eLicence.Demo;
				} else if (DefenderBind.IsModuleAvailable((int)DefenderBind.eTechLicences.DFORM_BUILDER) == 1) {
					// Design Forms Builder
					return eLicence.Full;
				} else if (DateTime.Now.Date <= DemoExpiration.Date) {
					return eLicence.Demo;
				} else {
					// no licence, this is unexpected: we should have a licence check
					return eLicence.None;
				}
			}
		}

		public static bool IsSCS { get; set; } = false;

		/// <summary>
		/// Returns the licence for Design Forms SCS edition
		/// </summary>
		public static eLicence SCSLicence {
			get {
				if (DefenderBind.IsModuleAvailable((int)DefenderBind.eTechLicences.STUDENT_VERSION) == 1) {
					//student
					return eLicence.Student;
				} else if (DefenderBind.IsModuleAvailable((int)DefenderBind.eTechLicences.TRY_OUT_VERSION) == 1) {
					// demo
					return eLicence.Demo;
				} else if (DefenderBind.IsModuleAvailable((int)DefenderBind.eTechLicences.DFORM_SCS) == 1) {
					// Design Forms SCS
					return eLicence.Full;
				} else if (DateTime.Now.Date <= DemoExpiration.Date) {
					return eLicence.Demo;
				} else {
					// no licence, this is unexpected: we should have a licence check
					return eLicence.None;
				}
			}
		}

		/// <summary>
		/// Expiration date for demo version
		/// </summary>
		private static DateTime DemoExpiration = new DateTime(2017, 1, 1);

		/// <summary>
		/// Checks for the command line flag -staging
		/// </summary>
		public static bool IsStagingFlag(string arg) {
			// True only when the native call returns exactly 1 for this argument.
			return TestAndSetStagingEnvironment(arg) == 1;
		}

		private static void TestAndSetStagingEnvironment(string[] arguments) {
			foreach (string arg in arguments) {
				// Stops at the first argument the native call accepts, so later arguments are
				// never passed to it.
				if (TestAndSetStagingEnvironment(arg) == 1) {
					break;
				}
			}
		}

		/// <summary>
		/// To be invoked during Program.Main
		/// </summary>
		/// <param name="arguments">The program arguments <see cref="System.Environment.GetCommandLineArgs()"/></param>
		public static void SimpleInit(string[] arguments) {
			TestAndSetStagingEnvironment(arguments);
			// A failed start throws instead of returning a code, so the caller in Main must handle
			// the exception.
			if (StartLicenceSimple() != 1) {
				throw new ArgumentException("Error during licence initialization");
			}
		}
	}
}
