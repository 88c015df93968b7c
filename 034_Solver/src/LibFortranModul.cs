/*
 * Selects and configures a native Fortran computation module for one run, based on the spec and
 * language from the command-line arguments and on the ePlatform bitness. The constructor stores
 * its arguments and publishes spec and lang into LibGlob.Arguments, and SetFortranModul must be
 * called next. SetFortranModul picks the DLL and entry-point names, a dialog title and a dialog
 * kind, sends the title to the host dialog through the For.dll or For64.dll exports, and then
 * calls SpecifySolverDlg. SpecifySolverDlg reads the job's .PRO file into the shared LibGlob.pro
 * and fills the public flags and counts that are read afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace Solver
{
	public class LibFortranModul
	{
		//  ---------------------------------
		#region VPIS - externi fortranvska funkce
		//  vpis radku do dialogoveho okna v RFEM
		[DllImport("For.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int VpisC(int radek, int sloupec, string text);
		/// <summary>
		/// The 64-bit import binds to the same exported name in For64.dll; VPIS_DLL chooses between
		/// the two imports by platform. Strings use the default DllImport marshalling, which is
		/// ANSI.
		/// </summary>
		[DllImport("For64.dll", EntryPoint = "VpisC", CallingConvention = CallingConvention.Cdecl)]
		public static extern int VpisC64(int radek, int sloupec, string text);

		/// <summary>
		/// zadani cisla okna z RFEM
		/// </summary>
		/// <param name="hwnd_rfem"></param>
		/// <returns></returns>
		[DllImport("For.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SET_HWND(long hwnd_rfem);
		/// <summary>
		/// The handle is passed as a 64-bit long on both platforms; SET_HWND_DLL chooses the
		/// import, and SET_RFEM_DLG_INIT calls it before each text write.
		/// </summary>
		[DllImport("For64.dll", EntryPoint = "SET_HWND", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SET_HWND64(long hwnd_rfem);
		#endregion

		/// <summary>
		/// Chooses between the 32- and 64-bit imports and DLL names; values other than x86 and x64
		/// throw in SetFortranModul but are silently ignored by SET_HWND_DLL and VPIS_DLL.
		/// </summary>
		ePlatform platform { get; set; }
		/// <summary>
		/// work_dir, name and ".PRO" are concatenated into the project file path read by GetRNUMB,
		/// GetTextRFEM and SpecifySolverDlg; no separator is inserted between work_dir and name, so
		/// work_dir has to carry it.
		/// </summary>
		LibFileDataEE data_ee { get; set; }
		LibSolverStringTable solver_string_table { get; set; }

		eLang lang { get; set; }
		/// <summary>
		/// Only the one caller value tested in SET_RFEM_DLG_INIT and SET_RFEM_DLG lets them write
		/// to the host dialog; every other value makes both do nothing.
		/// </summary>
		eCaller type_of_calculation { get; set; }
		LibCommandLineArguments command_line_arguments { get; set; }

		public string NameSolverDlg { get; set; }
		public string NameFortranDll { get; set; }
		public string NameFortranFce { get; set; }
		/// <summary>
		/// SetFortranModul sets this to DLG_SOLVER, DLG_SPRUT or DLG_SPRUT_D. SpecifySolverDlg may
		/// refine DLG_SOLVER to DLG_SOLVER_N or DLG_SOLVER_D and turns DLG_SPRUT_D into DLG_SPRUT,
		/// so once it returns true, DLG_SPRUT_D no longer remains.
		/// </summary>
		public eDialog typ_solver_dlg { get; set; }
		public eSystem system { get; set; }
		public bool isNelin { get; set; }  // geometricka nelinearita
		public bool isStab { get; set; }    // vypocet stability
		public bool isPhase { get; set; }    // vypocet ve vice fazich
		public int iNComb { get; set; }     // pocet kombinaci

		/// <summary>
		/// nNComb and iNexisNComb are reset and read only in SpecifySolverDlg, when geometric
		/// nonlinearity is on and stability and phases are off; otherwise they keep their earlier
		/// values.
		/// </summary>
		public int nNComb { get; set; }     // pocet kombinaci - pro pouze nexis
		public int iNexisNComb { get; set; }     // pocet kombinaci - pro pouze nexis

		/// <summary>
		/// Derived at the end of SetFortranModul from typ_solver_dlg and exposed as 0 or 1 by
		/// GetTypDialog.
		/// </summary>
		public eSolverWnd typSolverWnd { get; set; }

		/// <summary>
		/// iIncr and iNCase are reset to 0 and then loaded from NINCR and NCASE only on the
		/// DLG_SOLVER path of SpecifySolverDlg.
		/// </summary>
		public int iIncr { get; set; }
		public int iNCase { get; set; }

		// specifikace dialogu
		public string NameSpecDlg { get; set; }

		// priznak geom nelin
		public short GetNelin()
		{
			if (isNelin == true)
				return 1;
			else
				return 0;
		}

		// priznak konstrukce solveru
		public short GetTypDialog()
		{
			// Any typSolverWnd value other than WIN_SOLVER and WIN_SPRUT matches no case and
			// yields 0, the same as WIN_SOLVER.
			short res = 0;
			switch (typSolverWnd)
			{
				case eSolverWnd.WIN_SOLVER:
					res = 0;
					break;
				case eSolverWnd.WIN_SPRUT:
					res = 1;
					break;
			}
			return res;
		}

		// konstruktor
		public LibFortranModul(ePlatform p_platform, LibFileDataEE p_data_ee, LibCommandLineArguments p_command_line_arguments, LibSolverStringTable p_solver_string_table, eCaller p_type_of_calculation)
		{
			command_line_arguments = p_command_line_arguments;
			platform = p_platform;
			data_ee = p_data_ee;
			// Spec and lang are written into the global LibGlob.Arguments here, and
			// SetFortranModul, GetTextRFEM and SpecifySolverDlg branch on LibGlob.Arguments.spec,
			// so the constructor has to run before them.
			LibGlob.Arguments.spec = command_line_arguments.GetESpec();
			solver_string_table = p_solver_string_table;
			LibGlob.Arguments.lang = lang = command_line_arguments.GetELang();
			type_of_calculation = p_type_of_calculation;
		}


		//  ---------------------------------
		//  cislo relevance (pouze seism)
		string GetRNUMB()
		{
			//  jmeno souboru
			string file_name = data_ee.work_dir + data_ee.name + ".PRO";
			//  file pro
			LibFilePro pro = new LibFilePro();
			// The .PRO file is read again on each call into a local LibFilePro, independent of
			// LibGlob.pro.
			pro.Read(file_name, lang);

			//  cislo relevance
			string number = pro.ReadPRO("RNUMB", "R0001");
			// Worked example: "R0012" becomes "00012" after the replace, and the loop drops the
			// leading zeros to give "12"; the missing-key default "R0001" gives "1". The loop
			// stops at one character, so "R0000" yields "0" rather than an empty string.
			number = number.Replace('R', '0');
			for (; number.Length > 1; number = number.Substring(1))
			{
				if (number[0] != '0') break;
			}
			return number;
		}

		//  --------------------------------
		void SET_HWND_DLL(long hwnd_rfem)
		{
			try
			{
				// A platform other than x86 and x64 matches no case, so no native call is made.
				// Exceptions from the call, such as a missing DLL or entry point, are shown in a
				// message box and not rethrown.
				switch (platform)
				{
					case ePlatform.x86:
						SET_HWND(hwnd_rfem);
						break;
					case ePlatform.x64:
						SET_HWND64(hwnd_rfem);
						break;
				}
			}
			catch (Exception exc)
			{
				LibGlob.MessageBoxShowException("Exception - VPIS_DLL", exc);
			}
		}

		//  --------------------------------
		void VPIS_DLL(int radek, int sloupec, string text)
		{
			try
			{
				switch (platform)
				{
					case ePlatform.x86:
						VpisC(radek, sloupec, text);
						break;
					case ePlatform.x64:
						VpisC64(radek, sloupec, text);
						break;
				}
			}
			catch (Exception exc)
			{
				LibGlob.MessageBoxShowException("Exception - VPIS_DLL", exc);
			}
		}

		string GetTextRFEM(string DLG_NAME)
		{
			// Only the solver dialog kinds recompute the title from the .PRO file, and DLG_SPRUT
			// picks a fixed table entry. Any other kind returns DLG_NAME unchanged, including
			// DLG_SPRUT_D, which SetFortranModul sets for seism, csndyn and harm before
			// SET_RFEM_DLG runs.
			if ((typ_solver_dlg == eDialog.DLG_SOLVER) ||
				(typ_solver_dlg == eDialog.DLG_SOLVER_N) ||
				(typ_solver_dlg == eDialog.DLG_SOLVER_D) ||
				(typ_solver_dlg == eDialog.DLG_SOLVER_ND))
			{
				string value;
				string file = data_ee.work_dir + data_ee.name + ".PRO";
				LibFilePro pro = new LibFilePro();
				pro.Read(file, lang);

				// Later checks override earlier ones, so the last matching rule decides the entry.
				// For example, VOLBY with 'T' at index 2 and 4 gives 29. A present STAB key, then
				// RF-GLAS = YES, then RF-DYNAM = YES override the VOLBY result in that order.
				int string_number = 28;
				if (pro.ReadPRO("VOLBY", out value, false))
				{
					// VOLBY must have at least ten characters here, since index 9 is read. A
					// shorter value throws IndexOutOfRangeException, which SET_RFEM_DLG catches
					// and shows, so no title is written.
					if (value.ToCharArray()[2] == 'T')
					{
						string_number = 30;
					}

					if (value.ToCharArray()[4] == 'T')
					{
						string_number = 29;
					}

					if (value.ToCharArray()[9] == 'T')
					{
						string_number = 34;
					}
				}

				// STAB only needs to be present; its value is ignored.
				if (pro.ReadPRO("STAB", out value, false))
				{
					string_number = 30;
				}
				// RF-GLAS and RF-DYNAM count only when their value is YES in any letter case;
				// RF-DYNAM is tested last, so it wins over RF-GLAS when both are set.
				if ((pro.ReadPRO("RF-GLAS", out value, false)) && (value.ToUpper() == "YES")) string_number = 74;
				if ((pro.ReadPRO("RF-DYNAM", out value, false)) && (value.ToUpper() == "YES")) string_number = 29;

				DLG_NAME = solver_string_table.LoadString(eStringTable.IDS_B_0000, string_number);
			}
			else if ((typ_solver_dlg == eDialog.DLG_SPRUT))
			{
				// Entry 40 for soilin matches the title SetFortranModul sets for that spec; all
				// other DLG_SPRUT specs get entry 10.
				if (LibGlob.Arguments.spec == eSpec.soilin) DLG_NAME = solver_string_table.LoadString(eStringTable.IDS_B_0000, 40);
				else DLG_NAME = solver_string_table.LoadString(eStringTable.IDS_B_0000, 10);
			}

			return DLG_NAME;
		}

		//  -----------------------------
		void SET_RFEM_DLG_INIT(string DLG_NAME)
		{
			try
			{
				switch (type_of_calculation)
				{
					case eCaller.RFEM:
						// A zero handle from the command line means there is no host window, so
						// nothing is sent. The handle is passed to the native module before every
						// write.
						if (command_line_arguments.GetHwndRfem() != 0)
						{
							SET_HWND_DLL(command_line_arguments.GetHwndRfem());
							VPIS_DLL(10, 1, DLG_NAME);
						}
						break;

					default:
						break;
				}
			}
			catch (Exception exc)
			{
				LibGlob.MessageBoxShowException("Exception - SET_RFEM_DLG_INIT", exc);
			}
		}

		//  -----------------------------
		void SET_RFEM_DLG(string DLG_NAME)
		{
			try
			{
				switch (type_of_calculation)
				{
					case eCaller.RFEM:
						if (command_line_arguments.GetHwndRfem() != 0)
						{
							// The computed title goes through SET_RFEM_DLG_INIT, which repeats the
							// caller and handle checks and then sends it.
							DLG_NAME = GetTextRFEM(DLG_NAME);
							// zapis do dialogu v RFEMU
							SET_RFEM_DLG_INIT(DLG_NAME);
						}
						break;
					default:
						break;
				}
			}
			catch (Exception exc)
			{
				LibGlob.MessageBoxShowException("Exception - SET_RFEM_DLG", exc);
			}
		}

		//  ---------------------------------
		public bool SetFortranModul()
		{
			NameSolverDlg = solver_string_table.LoadString(eSolverStringsXml.BSOLV_IDS_X_0104);

			// Any platform other than x86 and x64 throws ArgumentOutOfRangeException here, before
			// any native call is made.
			switch (platform)
			{
				case ePlatform.x86:
					NameSolverDlg += " 32 bit.";
					break;
				case ePlatform.x64:
					NameSolverDlg += " 64 bit.";
					break;
				default:
					throw new ArgumentOutOfRangeException("Platforma '" + platform.ToString() + "'není definována.");
			}

			// The first title is the spec name in upper case with an "RF-" prefix, for example
			// "RF-SOLVER" for the solver spec. It is sent to the host dialog at once, before the
			// per-spec title is known.
			NameSolverDlg = LibGlob.Arguments.spec.ToString().ToUpper();
			SET_RFEM_DLG_INIT("RF-" + NameSolverDlg);

			// Each case sets the DLL and entry-point names for the bitness. x86 names carry the
			// stdcall decoration, a leading underscore and @20 for 20 bytes of arguments, while
			// x64 names are undecorated. A spec with no case leaves NameFortranDll, NameFortranFce
			// and typ_solver_dlg as they were.
			switch (LibGlob.Arguments.spec)
			{
				case eSpec.solver:
					switch (platform)
					{
						case ePlatform.x86:
							NameFortranDll = "NEXX.DLL";
							NameFortranFce = "_NEXX@20";
							break;
						case ePlatform.x64:
							NameFortranDll = "NEXX64.DLL";
							NameFortranFce = "NEXX";
							break;
						default:
							throw new ArgumentOutOfRangeException("Platforma '" + platform.ToString() + "'není definována.");
					}
					// The solver case keeps NameSolverDlg as "SOLVER"; the host dialog gets the
					// title GetTextRFEM derives from the .PRO options instead.
					typ_solver_dlg = eDialog.DLG_SOLVER;
					break;

				case eSpec.sprut:
					switch (platform)
					{
						case ePlatform.x86:
							NameFortranDll = "SPRUT.DLL";
							NameFortranFce = "_SPRUT@20";
							break;
						case ePlatform.x64:
							NameFortranDll = "SPRUT64.DLL";
							NameFortranFce = "SPRUT";
							break;
						default:
							throw new ArgumentOutOfRangeException("Platforma '" + platform.ToString() + "'není definována.");
					}
					NameSolverDlg = solver_string_table.LoadString(eStringTable.IDS_B_0000, 10);
					typ_solver_dlg = eDialog.DLG_SPRUT;
					break;

				case eSpec.spruto:
					switch (platform)
					{
						case ePlatform.x86:
							NameFortranDll = "SPRUT.DLL";
							NameFortranFce = "_SPRUTO@20";
							break;
						case ePlatform.x64:
							NameFortranDll = "SPRUT64.DLL";
							NameFortranFce = "SPRUTO";
							break;
						default:
							throw new ArgumentOutOfRangeException("Platforma '" + platform.ToString() + "'není definována.");
					}
					NameSolverDlg = solver_string_table.LoadString(eStringTable.IDS_B_0000, 10);
					typ_solver_dlg = eDialog.DLG_SPRUT;
					break;

				case eSpec.sprutn:
					switch (platform)
					{
						case ePlatform.x86:
							NameFortranDll = "SPRUT.DLL";
							NameFortranFce = "_SPRUTN@20";
							break;
						case ePlatform.x64:
							NameFortranDll = "SPRUT64.DLL";
							NameFortranFce = "SPRUTN";
							break;
						default:
							throw new ArgumentOutOfRangeException("Platforma '" + platform.ToString() + "'není definována.");
					}
					NameSolverDlg = solver_string_table.LoadString(eStringTable.IDS_B_0000, 10);
					typ_solver_dlg = eDialog.DLG_SPRUT;
					break;

				case eSpec.seism:
					switch (platform)
					{
						case ePlatform.x86:
							NameFortranDll = "NEXX.DLL";
							NameFortranFce = "_SEISM@20";
							break;
						case ePlatform.x64:
							NameFortranDll = "NEXX64.DLL";
							NameFortranFce = "SEISM";
							break;
						default:
							throw new ArgumentOutOfRangeException("Platforma '" + platform.ToString() + "'není definována.");
					}
					NameSolverDlg = solver_string_table.LoadString(eStringTable.IDS_B_0000, 37);
					// GetRNUMB reads the .PRO file here, before SpecifySolverDlg loads it into
					// LibGlob.pro; with RNUMB "R0003" the title ends in " 3".
					NameSolverDlg += " " + GetRNUMB();
					// DLG_SPRUT_D routes SpecifySolverDlg through its RNUMB branch, which then
					// switches the kind to DLG_SPRUT.
					typ_solver_dlg = eDialog.DLG_SPRUT_D;
					break;

				case eSpec.csndyn:
					switch (platform)
					{
						case ePlatform.x86:
							NameFortranDll = "NEXX.DLL";
							NameFortranFce = "_CSNDYN@20";
							break;
						case ePlatform.x64:
							NameFortranDll = "NEXX64.DLL";
							NameFortranFce = "CSNDYN";
							break;
						default:
							throw new ArgumentOutOfRangeException("Platforma '" + platform.ToString() + "'není definována.");
					}
					NameSolverDlg = solver_string_table.LoadString(eStringTable.IDS_B_0000, 38);
					typ_solver_dlg = eDialog.DLG_SPRUT_D;
					break;

				case eSpec.harm:
					switch (platform)
					{
						case ePlatform.x86:
							NameFortranDll = "NEXX.DLL";
							NameFortranFce = "_HARM@20";
							break;
						case ePlatform.x64:
							NameFortranDll = "NEXX64.DLL";
							NameFortranFce = "HARM";
							break;
						default:
							throw new ArgumentOutOfRangeException("Platforma '" + platform.ToString() + "'není definována.");
					}
					NameSolverDlg = solver_string_table.LoadString(eStringTable.IDS_B_0000, 39);
					typ_solver_dlg = eDialog.DLG_SPRUT_D;
					break;

				case eSpec.soilin:
					switch (platform)
					{
						case ePlatform.x86:
							NameFortranDll = "SOILIN.DLL";
							NameFortranFce = "_SOILIN@20";
							break;
						case ePlatform.x64:
							NameFortranDll = "SOILIN64.DLL";
							NameFortranFce = "SOILIN";
							break;
						default:
							throw new ArgumentOutOfRangeException("Platforma '" + platform.ToString() + "'není definována.");
					}
					NameSolverDlg = solver_string_table.LoadString(eStringTable.IDS_B_0000, 40);
					typ_solver_dlg = eDialog.DLG_SPRUT;
					break;

				case eSpec.dimen:
					switch (platform)
					{
						case ePlatform.x86:
							NameFortranDll = "FEMDIM.DLL";
							NameFortranFce = "_DIMS@20";
							break;
						case ePlatform.x64:
							NameFortranDll = "FEMDIM64.DLL";
							NameFortranFce = "DIMS";
							break;
						default:
							throw new ArgumentOutOfRangeException("Platforma '" + platform.ToString() + "'není definována.");
					}
					NameSolverDlg = solver_string_table.LoadString(eStringTable.IDS_B_0000, 41);
					typ_solver_dlg = eDialog.DLG_SPRUT;
					break;

				case eSpec.pretvor:
					switch (platform)
					{
						case ePlatform.x86:
							NameFortranDll = "PRETVOR.DLL";
							NameFortranFce = "_PRETVOR@20";
							break;
						case ePlatform.x64:
							NameFortranDll = "PRETVOR64.DLL";
							NameFortranFce = "PRETVOR";
							break;
						default:
							throw new ArgumentOutOfRangeException("Platforma '" + platform.ToString() + "'není definována.");
					}
					NameSolverDlg = solver_string_table.LoadString(eStringTable.IDS_B_0000, 42);
					typ_solver_dlg = eDialog.DLG_SPRUT;
					break;

				case eSpec.dynout:
					switch (platform)
					{
						case ePlatform.x86:
							NameFortranDll = "NEXX.DLL";
							NameFortranFce = "_DYNOUT@20";
							break;
						case ePlatform.x64:
							NameFortranDll = "NEXX64.DLL";
							NameFortranFce = "DYNOUT";
							break;
						default:
							throw new ArgumentOutOfRangeException("Platforma '" + platform.ToString() + "'není definována.");
					}
					NameSolverDlg = solver_string_table.LoadString(eStringTable.IDS_B_0000, 43);
					typ_solver_dlg = eDialog.DLG_SPRUT;
					break;

				// femdynam and femdyn share one module and title.
				case eSpec.femdynam:
				case eSpec.femdyn:
					switch (platform)
					{
						case ePlatform.x86:
							NameFortranDll = "FemDynam.DLL";
							NameFortranFce = "_FEMDYNAM@20";
							break;
						case ePlatform.x64:
							NameFortranDll = "FemDynam64.DLL";
							NameFortranFce = "FEMDYNAM";
							break;
						default:
							throw new ArgumentOutOfRangeException("Platforma '" + platform.ToString() + "'není definována.");
					}
					NameSolverDlg = solver_string_table.LoadString(eStringTable.IDS_B_0000, 37);
					typ_solver_dlg = eDialog.DLG_SPRUT;
					break;

				case eSpec.newmark:
					switch (platform)
					{
						case ePlatform.x86:
							NameFortranDll = "Newmark.DLL";
							NameFortranFce = "_NEWMARK@20";
							break;
						case ePlatform.x64:
							NameFortranDll = "Newmark64.DLL";
							NameFortranFce = "NEWMARK";
							break;
						default:
							throw new ArgumentOutOfRangeException("Platforma '" + platform.ToString() + "'není definována.");
					}
					NameSolverDlg = solver_string_table.LoadString(eStringTable.IDS_B_0000, 29);
					typ_solver_dlg = eDialog.DLG_SPRUT;
					break;

				case eSpec.femtors:
					switch (platform)
					{
						case ePlatform.x86:
							NameFortranDll = "FemTors.DLL";
							NameFortranFce = "_FEMTORS@20";
							break;
						case ePlatform.x64:
							NameFortranDll = "FemTors64.DLL";
							NameFortranFce = "FEMTORS";
							break;
						default:
							throw new ArgumentOutOfRangeException("Platforma '" + platform.ToString() + "'není definována.");
					}
					NameSolverDlg = solver_string_table.LoadString(eStringTable.IDS_B_0000, 85);
					typ_solver_dlg = eDialog.DLG_SPRUT;
					break;

				default:
					break;
			}

			//  zapis jmena solverovskeho dialogu do textu pro dialog v rfem
			SET_RFEM_DLG(NameSolverDlg);

			// A false result comes from a missing SYSTEM, RNUMB or VOLBY key; it stops here and
			// leaves typSolverWnd unchanged.
			if (SpecifySolverDlg() == false) return false;

			// After SpecifySolverDlg, seism, csndyn and harm have become DLG_SPRUT and so get
			// WIN_SPRUT. A typ_solver_dlg outside these cases leaves typSolverWnd as it was.
			switch (typ_solver_dlg)
			{
				case eDialog.DLG_SOLVER:
				case eDialog.DLG_SOLVER_N:
				case eDialog.DLG_SOLVER_D:
				case eDialog.DLG_SOLVER_ND:
					typSolverWnd = eSolverWnd.WIN_SOLVER;
					break;
				case eDialog.DLG_SPRUT:
					typSolverWnd = eSolverWnd.WIN_SPRUT;
					break;
			}

			return true;
		}

		//  -----------
		public int atoi(string Value)
		{
			// Empty or whitespace-only input gives 0, and only the text before the first comma is
			// converted. So "12,5" gives 12, but ",5" leaves an empty part that makes
			// Convert.ToInt32 throw FormatException. Non-numeric text also throws, and a null
			// Value throws at Trim.
			if (Value.Trim() == "")
			{
				return 0;
			}
			else
			{
				if (Value.Contains(","))
				{
					string[] Values = Value.Split(',');
					if (Values.Length > 0)
					{
						Value = Values[0];
					}
				}
				return Convert.ToInt32(Value);
			}
		}

		//  ------------
		public bool SpecifySolverDlg()
		{
			//  Jmeno souboru
			string file_name = data_ee.work_dir + data_ee.name + ".PRO";

			//  file pro
			if (LibGlob.Arguments.spec == eSpec.femtors) LibGlob.pro = null; else LibGlob.pro = new LibFilePro();

			//  specifikace typu vypoctu
			if (typ_solver_dlg == eDialog.DLG_SPRUT)
			{
				//  nemame jeste specifikaci venkovnich a vnitrnich sit, ktere jsou
				//  zadany na prvni strance dialogu sprutu
				return true;
			}

			// Only kinds other than DLG_SPRUT reach this read. femtors, the one spec that sets
			// LibGlob.pro to null, maps to DLG_SPRUT in SetFortranModul and returns above. The
			// DLG_SPRUT path leaves a fresh, unread LibFilePro in LibGlob.pro.
			LibGlob.pro.Read(file_name, lang);

			string value;

			//  system konstrukce
			if (LibGlob.pro.ReadPRO("SYSTEM", out value, true) == false)
			{
				return false;
			}

			// A NEXIS system is mapped to ESA; the value is then upper-cased and converted by
			// LibMyConvert.ToEnum.
			if (value == "NEXIS")
			{
				value = "ESA";
			}

			system = LibMyConvert.ToEnum<eSystem>(value.ToUpper());

			switch (typ_solver_dlg)
			{
				case eDialog.DLG_SPRUT_D:
					//  cislo relevance (seism)
					if (LibGlob.pro.ReadPRO("RNUMB", out value, true) == false)
					{
						return false;
					}

					// The first character of RNUMB is dropped and the rest parsed, so "R0012"
					// gives 12; a result of 0 uses table entry 46 instead of the number. The text
					// is appended to whatever NameSpecDlg already holds, so a second call appends
					// again.
					value = value.Substring(1);
					int ivalue = atoi(value);
					if (ivalue == 0)
					{
						value = solver_string_table.LoadString(eStringTable.IDS_B_0000, 46);
					}
					else
					{
						value = ivalue.ToString();
					}
					NameSpecDlg += value;

					// Switching to DLG_SPRUT here is what lets SetFortranModul map these specs to
					// WIN_SPRUT.
					typ_solver_dlg = eDialog.DLG_SPRUT;
					break;

				// VOLBY is required here and must hold at least nine characters, since index 8 is
				// read. Index 4 is tested after index 8, so when both are 'T' the kind ends as
				// DLG_SOLVER_D. isNelin follows index 8 and isStab follows index 2.
				case eDialog.DLG_SOLVER:
					//  volby stability a geometricke nelinearity
					if (LibGlob.pro.ReadPRO("VOLBY", out value, true) == false)
					{
						return false;
					}

					//  skutecne provadet prepracovani kombinaci
					if (value[8] == 'T') typ_solver_dlg = eDialog.DLG_SOLVER_N;
					//  vykonavat dynamickou analyzu
					if (value[4] == 'T') typ_solver_dlg = eDialog.DLG_SOLVER_D;

					//  geometricka nelinearita
					if (value[8] == 'T') isNelin = true; else isNelin = false;

					//  stabilita
					if (value[2] == 'T') isStab = true; else isStab = false;

					//   pocet fazi
					if (LibGlob.pro.ReadPRO("NPHASE", out value, false))
					{
						// When NPHASE exists, its number goes into iNComb, and isPhase turns off
						// both combination-count branches below. With nonlinearity and stability
						// on and no phases, an SCOMB key replaces iNComb instead.
						isPhase = true;
						iNComb = atoi(value);
					}
					else
						isPhase = false;

					// pocet kroku inkrementace
					iIncr = 0;
					// kod vypoctu pro kazdy krok inkrementace
					iNCase = 0;

					if (LibGlob.pro.ReadPRO("NINCR", out value, false)) iIncr = atoi(value);
					if (LibGlob.pro.ReadPRO("NCASE", out value, false)) iNCase = atoi(value);

					// pocet kombinaci
					if ((isNelin == true) && (isStab == false) && (isPhase == false))
					{
						// Reached with geometric nonlinearity on and stability and phases off.
						// Each count stays 0 when its key is missing, except iNexisNComb, which
						// falls back to iNComb; so NCOMB 5 with no NEXIS_NCOMB gives 5.
						iNexisNComb = 0;
						nNComb = 0;

						if (LibGlob.pro.ReadPRO("NCOMB", out value, false)) iNComb = atoi(value);
						if (LibGlob.pro.ReadPRO("NEXIS_NCOMB", out value, false)) iNexisNComb = atoi(value);
						if (LibGlob.pro.ReadPRO("TOTAL_NCOMB", out value, false)) nNComb = atoi(value);

						if (iNexisNComb == 0) iNexisNComb = iNComb;
					}

					// pocet kombinaci pro stabilitu
					if ((isNelin == true) && (isStab == true) && (isPhase == false))
						if (LibGlob.pro.ReadPRO("SCOMB", out value, false)) iNComb = atoi(value);

					break;

				default:
					break;
			}
			// Any kind other than DLG_SPRUT_D and DLG_SOLVER needs only the SYSTEM key to succeed.
			return true;
		}
	}
}
