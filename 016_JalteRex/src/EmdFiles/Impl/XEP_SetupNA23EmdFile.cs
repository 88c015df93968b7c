/*
 * Reads national-annex setup values from an EMD document into a setup data object. GetSetupNAData
 * finds an "ECEN2ndGen" element under the document root and reads the root's "NationalCode"
 * attribute. Only for "EC_2G" does it fill each field from a child element keyed by a GUID string.
 * Scalar fields come through GetSafeDoubleValueForGUID and the two crack-width tables through
 * FillTableValuesForGUID; both return 0.0 or an empty list when an element is absent rather than
 * failing. Every other outcome returns a default-constructed data object.
 */
using System.Collections.Generic;
using System.Timers;
using JalteRex.EmdData.Impl;
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;

namespace JalteRex.EmdFiles.Impl
{
	internal class XEP_SetupNA23EmdFile : XEP_BaseEmdFile, IXEP_SetupNA23EmdFile
	{
		public XEP_SetupNA23EmdFile() : base("Setup")

		{
		}

		public IXEP_EmdSetupNA23Data GetSetupNAData()
		{
			// GetElement walks the given name path from the root and gives null when the
			// "ECEN2ndGen" element is not there, which is handled just below.
			IXEP_EmdElement emdelement = GetElement(base.DocumentRoot, new string[] { "ECEN2ndGen" });
			if (emdelement == null)
			{
				return new XEP_EmdSetupNA23Data();
			}


			// National-annex code
			string securityClass = base.DocumentRoot.GetAttribute("NationalCode").Value;
			// This is an exact, case-sensitive string comparison, so a code such as "ec_2g" falls
			// through to the defaults branch.
			if (securityClass == "EC_2G")
			{
				// Each lookup that finds nothing leaves its field at 0.0, so a document that holds
				// only some of these keys still produces a complete object.
				IXEP_EmdSetupNA23Data setupNAData = new XEP_EmdSetupNA23Data()
				{
					NACode = securityClass,
					gamma_C_persistent = this.GetSafeDoubleValueForGUID(emdelement, "64424438-724D-4D6C-A6AA-7904D8946B89"),
					gamma_C_fatigue = this.GetSafeDoubleValueForGUID(emdelement, "2E34FC3C-600F-4C1A-AA81-A45096C56C9E"),
					gamma_C_accidental = this.GetSafeDoubleValueForGUID(emdelement, "031A881D-B6D2-46F6-92CA-2ED30B4C9642"),
					gamma_C_serviceability = this.GetSafeDoubleValueForGUID(emdelement, "F0FF52AA-FBE4-4B9D-A3B0-71548DC4218C"),
					gamma_S_persistent = this.GetSafeDoubleValueForGUID(emdelement, "B0C1D2E3-F4A5-4B6C-7D8E-9F0A1B2C3D4E"),
					gamma_S_fatigue = this.GetSafeDoubleValueForGUID(emdelement, "C5D6E7F8-A9B0-4C1D-2E3F-4A5B6C7D8E9F"),
					gamma_S_accidental = this.GetSafeDoubleValueForGUID(emdelement, "A1B2C3D4-E5F6-4A7B-8C9D-0E1F2A3B4C5D"),
					gamma_S_serviceability = this.GetSafeDoubleValueForGUID(emdelement, "B6C7D8E9-F0A1-4B2C-3D4E-5F6A7B8C9D0E"),
					gamma_SP_persistent = this.GetSafeDoubleValueForGUID(emdelement, "80D0F351-F3C6-44F8-A8F1-548346E99605"),
					gamma_SP_fatigue = this.GetSafeDoubleValueForGUID(emdelement, "8179F258-03D1-417E-819F-8BEFB3955352"),
					gamma_SP_accidental = this.GetSafeDoubleValueForGUID(emdelement, "BD627F47-FCB6-4BD0-8D4F-705DEDADFF13"),
					gamma_SP_serviceability = this.GetSafeDoubleValueForGUID(emdelement, "62F420F1-66E6-4C60-B74A-98249534C8F0"),
					gamma_V_persistent = this.GetSafeDoubleValueForGUID(emdelement, "C9A2E1D3-F8B7-4C0E-9D1F-3A2B8C9D0E1F"),
					gamma_V_fatigue = this.GetSafeDoubleValueForGUID(emdelement, "D4E5F6A7-B8C9-441F-A2B3-4C5D6E7F8A9B"),
					gamma_V_accidental = this.GetSafeDoubleValueForGUID(emdelement, "E0F1A2B3-C4D5-4E6F-B7C8-9D0E1F2A3B4C"),
					ktc1 = this.GetSafeDoubleValueForGUID(emdelement, "D9A2E1D3-F8B7-4C0E-9D1F-3A2B8C9D0E1F"),
					ktc2 = this.GetSafeDoubleValueForGUID(emdelement, "D4E5F6A7-B8C9-4E1F-A2B3-4C5D6E7F8A9B"),
					ktt1 = this.GetSafeDoubleValueForGUID(emdelement, "B451F4A6-7E1A-4D2F-9C3E-2A1B7F0E6D5C"),
					ktt2 = this.GetSafeDoubleValueForGUID(emdelement, "C8A9B0C1-D2E3-4F5A-B6C7-8D9E0F1A2B3C"),
					compressiveStressSLSCharacteristic = this.GetSafeDoubleValueForGUID(emdelement, "83A41B06-580A-46FD-B644-3DCA3C114B79"),
					increaseCompressiveStressLimitValue = this.GetSafeDoubleValueForGUID(emdelement, "C1DC359A-120A-6C95-FB46-4837BDC0CD57"),
					stressInReinforcementSLSCharacteristic = this.GetSafeDoubleValueForGUID(emdelement, "0168617B-E8CF-4E8D-827D-8E955D5A2836"),
					stressInPrestressingSLSCharacteristic = this.GetSafeDoubleValueForGUID(emdelement, "90E0530D-9979-459B-8270-D71DF9109F12"),
					designServiceLife = this.GetSafeDoubleValueForGUID(emdelement, "B2D3E4F5-6789-ABCD-EF01-23456789ABCD"),
					preTensioning_rSup = this.GetSafeDoubleValueForGUID(emdelement, "37B34E44-B46E-4478-9C9B-D5F28C4D5A3E"),
					preTensioning_rInf = this.GetSafeDoubleValueForGUID(emdelement, "6F70BD6F-07BA-4ECF-B304-9FD57E77C77B"),
					postTensioningUnbonded_rSup = this.GetSafeDoubleValueForGUID(emdelement, "24E1BCC0-7DF6-4482-80A7-7311A5C2C133"),
					postTensioningUnbonded_rInf = this.GetSafeDoubleValueForGUID(emdelement, "8E87E212-CC48-4E91-82A6-31477CBE1B5B"),
					postTensioningBonded_rSup = this.GetSafeDoubleValueForGUID(emdelement, "D47B9E5B-CE3B-46A6-87CB-5994E2C41130"),
					postTensioningBonded_rInf = this.GetSafeDoubleValueForGUID(emdelement, "D8AE1721-6776-4503-8D44-30151D50D243"),

					wLimTablePrestress		  = this.FillTableValuesForGUID(emdelement, "0D307FB7-BC0B-430A-B52C-771E145BA44A"),	
					wLimTableNoPrestress	  = this.FillTableValuesForGUID(emdelement, "1E4F6A8B-2C3D-4E5F-9A0B-7C8D9E0F1A2B"),
					Wlim_cal				  = this.GetSafeDoubleValueForGUID(emdelement, "EA2CC5D6-3B83-4DAB-9616-A2139EA22767"),
			};
				return setupNAData;
			} else
			{
				//default values for other NA's
				return new XEP_EmdSetupNA23Data();
			}
		}

		/// <summary>
		/// Follows the path elem, then the child named by key, then that child's "Value" element,
		/// and parses the single attribute there as a double. Any missing step, or a "Value" with
		/// zero or several attributes, gives 0.0, so a stored zero and absent data cannot be told
		/// apart.
		/// </summary>
		private double GetSafeDoubleValueForGUID(IXEP_EmdElement elem, string key)
		{

			if (elem == null)
			{
				return 0.0;
			}
			IXEP_EmdElement gemma_C_persistent = GetElement(elem, new string[] { key });
			if (gemma_C_persistent == null)
			{
				return 0.0;
			}
			IXEP_EmdElement value5 = GetElement(gemma_C_persistent, new string[] { "Value" });
			if (value5 == null)
			{
				return 0.0;
			}
			if (value5.AttHelp.Count != 1)
			{
				return 0.0;
			}
			return value5.AttHelp[0].GetDoubleValue();
		}

		/// <summary>
		/// Builds a flat list of table cells from the "Value" element under the key, named
		/// "Cell_row_column"; a missing key or "Value" gives an empty list.
		/// </summary>
		private List<IXEP_WLimTableCoeff> FillTableValuesForGUID(IXEP_EmdElement elem, string key)
		{

			if (elem == null)
			{
				return new List<IXEP_WLimTableCoeff>();
			}
			IXEP_EmdElement WLimTableElement = GetElement(elem, new string[] { key });
			if (WLimTableElement == null)
			{
				return new List<IXEP_WLimTableCoeff>();
			}
			IXEP_EmdElement table = GetElement(WLimTableElement, new string[] { "Value" });
			if (table == null)
			{
				return new List<IXEP_WLimTableCoeff>();
			}
			List<IXEP_WLimTableCoeff> retList = new List<IXEP_WLimTableCoeff>();

			// Rows 0 to 5 inclusive and columns 0 to 2 give at most 6 × 3 = 18 entries. Missing
			// cells are skipped, so the list can be shorter and callers should locate a cell by X
			// and Y rather than by its position.
			for (int i = 0; i <= 5; ++i)
			{
				for (int j = 0; j < 3; ++j)
				{
					// For example, i = 2 and j = 1 look up "Cell_2_1".
					string cell = $"Cell_{i}_{j}";
					IXEP_EmdElement cellVal = GetElement(table, new string[] { cell });
					if (cellVal == null)
					{
						continue;
					}
					//If there's no value then the value parsing just results
					//in a generated number which is why we do this odd check.
					double parsedValue = 0;
					// A cell that has a string attribute, or not exactly one attribute, is still
					// added with the value 0.
					if (cellVal.AttHelp.Count == 1)
					{
						if (!cellVal.AttHelp[0].IsStringValue())
						{
							parsedValue = cellVal.AttHelp[0].GetDoubleValue();
						}
					}
					// X carries the row index i and Y the column index j, matching the cell name
					// that was read.
					retList.Add(new XEP_WLimTableCoeff() { X = i, Y = j, value = parsedValue });
				}

			}
			return retList;
		}
	}
}
