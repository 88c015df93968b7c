/*
 * Parses a hexadecimal attribute-flag string into a BitArray and exposes fixed bit positions as
 * boolean properties. The constructor cuts the digits into 8-character chunks from the right,
 * parses each chunk as a 32-bit int and stores the chunks least significant first, so flag number
 * n is bit n-1 of the whole hex value. Each property passes its flag number to IsFlagOn, which
 * subtracts one and returns false for positions past the end of the array. Example: "0x05" sets
 * flags 1 and 3, FlagGeneral and FlagIntAttrib.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;


namespace Dormebex.Talrinix.Logistics.DbCore {
	/// <summary>
	/// Liest einen aus der Datenbank geholten Attribut-Flag aus und stellt ihn als Liste von gesetzten bzw. nicht gesetzten Properties dieser Klasse dar.
	/// </summary>
	public sealed class AttributeCheckList {
        #region Schnittstelle

        /// <summary>
        /// Der Attribut-Flag, der alle Attribute repräsentiert. AttributeCheckList mit diesem Flag haben alle Flags gesetzt.
        /// </summary>
        public const string All = "0xFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";

        /// <summary>
        /// Erzeugt eine neue Instanz der AttributeCheckList-Klasse mit den Flags aus der übergebenen Flag-Zeichenfolge.
        /// </summary>
        public AttributeCheckList(string attributeFlag) {
            // Null or empty input throws an ArgumentException without a message.
            if (string.IsNullOrEmpty(attributeFlag))
                throw new ArgumentException();

			// Only the lowercase prefix is removed; any other non-hex character, including an
			// uppercase "0X", makes int.Parse throw FormatException. A bare "0x" leaves an empty
			// string, so the loop does not run and every flag reads false.
			if (attributeFlag.StartsWith("0x"))
                attributeFlag = attributeFlag.Substring(2);

            // Chunks are collected low-order first: the first element holds the last eight digits.
            var UInt32s = new List<int>();
            // The loop consumes the string from the right until nothing is left; each pass adds
            // exactly one int.
            while (attributeFlag.Length > 0) {
                // Takes up to eight digits from the right end, so the leftmost chunk may be
                // shorter. Example: the ten digits "0123456789" give "23456789" first, then "01".
                var index = Math.Max(0, attributeFlag.Length - 8);
                var subString = attributeFlag.Substring(index);
                // The consumed digits are cut off; when index is 0 the whole rest was taken and
                // the loop ends.
                if (index > 0)
                    attributeFlag = attributeFlag.Substring(0, index);
                else
                    attributeFlag = string.Empty;
                // Eight hex digits fill all 32 bits, so values from "80000000" up parse as
                // negative ints, for example "FFFFFFFF" as -1. BitArray uses the bit pattern, so
                // the sign does not matter.
                var val = int.Parse(subString, NumberStyles.AllowHexSpecifier);

                UInt32s.Add(val);
            }

            // BitArray(int[]) puts bit 0 of the first int at index 0, so index i is bit i of the
            // full value. The array length is 32 times the chunk count, for example 32 bits for
            // "0x05".
            this.attributeFlags = new BitArray(UInt32s.ToArray());
        }

        #region Flags

        /// <summary>
        /// Wird angezeigt, ob die meisten allgemeinen Attribute angezeigt werden sollen
        /// </summary>
        public bool FlagGeneral { get { return IsFlagOn(1); } }
        /// <summary>
        /// Wird angezeigt, ob CAttrib-Objekte angezeigt werden sollen
        /// </summary>
        public bool FlagAttrib { get { return IsFlagOn(2); } }
        /// <summary>
        /// Wird angezeigt, ob CAttribInt-Objekte angezeigt werden sollen.
        /// </summary>
        public bool FlagIntAttrib { get { return IsFlagOn(3); } }
        /// <summary>
        /// Every property maps to one fixed flag number. Numbers that are not listed, such as 17 to
        /// 19, 27 to 29, 35, 52 to 55, 57 to 63, 76, 100, 101 and anything above 135, are read by
        /// no property.
        /// </summary>
        public bool FlagDoubleAttrib { get { return IsFlagOn(4); } }
        public bool FlagStringAttrib { get { return IsFlagOn(5); } }
        public bool FlagGuidAttrib { get { return IsFlagOn(6); } }
        public bool FlagDatetimeAttrib { get { return IsFlagOn(7); } }
        public bool FlagBinaryAttrib { get { return IsFlagOn(8); } }
        public bool FlagGeometry { get { return IsFlagOn(9); } }
        public bool FlagPicture { get { return IsFlagOn(10); } }
        public bool FlagElement { get { return IsFlagOn(11); } }
        public bool FlagElementState { get { return IsFlagOn(12); } }
        public bool FlagExtraFiles { get { return IsFlagOn(13); } }
        public bool FlagReinforcement { get { return IsFlagOn(14); } }
        public bool FlagElementPrecast { get { return IsFlagOn(15); } }
        public bool FlagPlan { get { return IsFlagOn(16); } }
        public bool FlagMatrixElement { get { return IsFlagOn(20); } }
        public bool FlagPhase { get { return IsFlagOn(21); } }
        public bool FlagPhaseElement { get { return IsFlagOn(22); } }
        public bool FlagState { get { return IsFlagOn(23); } }
        public bool FlagDormerio { get { return IsFlagOn(24); } }
        public bool FlagProject { get { return IsFlagOn(25); } }
        public bool FlagAddress { get { return IsFlagOn(26); } }
        public bool FlagType { get { return IsFlagOn(30); } }
        public bool FlagBendingShape { get { return IsFlagOn(31); } }
        /// <summary>
        /// Flag 32 is bit 31, the top of the lowest chunk, and is set only when that chunk has all
        /// eight digits and its first digit is 8 or above. Flag 33 is bit 0 of the second chunk, so
        /// it needs more than eight hex digits.
        /// </summary>
        public bool FlagEdge { get { return IsFlagOn(32); } }
        public bool FlagCatBedplate { get { return IsFlagOn(33); } }
        public bool FlagUser { get { return IsFlagOn(34); } }
        public bool FlagFixture { get { return IsFlagOn(36); } }
        public bool FlagSlabPart { get { return IsFlagOn(37); } }
        public bool FlagProductionFacility { get { return IsFlagOn(38); } }
        public bool FlagPlanningUnit { get { return IsFlagOn(39); } }
        public bool FlagFreeAttrib { get { return IsFlagOn(40); } }
        public bool FlagLeafPrecast { get { return IsFlagOn(41); } }
        public bool FlagStirrupCage { get { return IsFlagOn(42); } }
        public bool FlagMesh { get { return IsFlagOn(43); } }
        public bool FlagGirder { get { return IsFlagOn(44); } }
        public bool FlagReinforcementResults { get { return IsFlagOn(45); } }
        public bool FlagReinforcementLevel { get { return IsFlagOn(46); } }
        public bool FlagProposalValue { get { return IsFlagOn(47); } }
        public bool FlagMaterialElement { get { return IsFlagOn(48); } }
        public bool FlagCommConnection { get { return IsFlagOn(49); } }
        public bool FlagDataExport { get { return IsFlagOn(50); } }
        public bool FlagCommunicationApp { get { return IsFlagOn(51); } }
        /// <summary>
        /// Flag 56 is bit 55, which is bit 23 of the second int, so it is set by 0x00800000 in that
        /// chunk.
        /// </summary>
        public bool FlagShift { get { return IsFlagOn(56); } }
        /// <summary>
        /// Flag 64 is bit 63, the top of the second int; flag 65 starts the third int, so it needs
        /// more than sixteen hex digits.
        /// </summary>
        public bool FlagPlanningUnitBed { get { return IsFlagOn(64); } }
        public bool FlagImage { get { return IsFlagOn(65); } }
        public bool FlagExtraAttrib { get { return IsFlagOn(66); } }
        public bool FlagConstObjInstObj { get { return IsFlagOn(67); } }
        public bool FlagMandant { get { return IsFlagOn(68); } }
        public bool FlagFileExport { get { return IsFlagOn(69); } }
        public bool FlagResource { get { return IsFlagOn(70); } }
        public bool FlagFileExportGeometryMirroring { get { return IsFlagOn(71); } }
        public bool FlagFileExportReinforcementBundling { get { return IsFlagOn(72); } }
        public bool FlagFileExportReinforcementPlacement { get { return IsFlagOn(73); } }
        public bool FlagFileExportSorting { get { return IsFlagOn(74); } }
        public bool FlagFileExportSortingAdditionalParameters { get { return IsFlagOn(75); } }
        public bool FlagCollision { get { return IsFlagOn(77); } }
        public bool FlagFileExportReinforcementFilter { get { return IsFlagOn(78); } }
        public bool FlagFileExportReinforcementSpacer { get { return IsFlagOn(79); } }
        public bool FlagFileExportReinforcementSystem { get { return IsFlagOn(80); } }
        public bool FlagFileExportElementGeometry { get { return IsFlagOn(81); } }
        public bool FlagFileExportLineAttributes { get { return IsFlagOn(82); } }
        public bool FlagFileExportWallPanel { get { return IsFlagOn(83); } }
        public bool FlagProductType { get { return IsFlagOn(84); } }
        public bool FlagCondition { get { return IsFlagOn(85); } }
        public bool FlagAction { get { return IsFlagOn(86); } }
        public bool FlagHumanResource { get { return IsFlagOn(87); } }
        public bool FlagActionCondition { get { return IsFlagOn(88); } }
        public bool FlagComplexity { get { return IsFlagOn(89); } }
        public bool FlagProjectStatus { get { return IsFlagOn(90); } }
        public bool FlagProgressState { get { return IsFlagOn(91); } }
        public bool FlagRole { get { return IsFlagOn(92); } }
        public bool FlagUserRight { get { return IsFlagOn(93); } }
        public bool FlagRoleUserRights { get { return IsFlagOn(94); } }
        public bool FlagFormatAttributes { get { return IsFlagOn(95); } }
        public bool FlagGeometry2DAttributes { get { return IsFlagOn(96); } }
        public bool FlagEllipseAttributes { get { return IsFlagOn(97); } }
        public bool FlagTextAttributes { get { return IsFlagOn(98); } }
        public bool FlagFontAttributes { get { return IsFlagOn(99); } }
        public bool FlagCSGTreeDefinition { get { return IsFlagOn(102); } }
        public bool FlagCSGObjectDefinition { get { return IsFlagOn(103); } }
        public bool FlagCSGParameter { get { return IsFlagOn(104); } }
        /// <summary>
        /// ModellingBody and LayerSubelement read flags 105 and 106 in the same way as the
        /// Flag-prefixed properties.
        /// </summary>
        public bool ModellingBody { get { return IsFlagOn(105); } }
        public bool LayerSubelement { get { return IsFlagOn(106); } }
        public bool FlagFileExportFixtures { get { return IsFlagOn(107); } }
        public bool FlagFileExportElementDataGeneral { get { return IsFlagOn(108); } }
        public bool FlagFileExportReinforcement { get { return IsFlagOn(109); } }
        public bool FlagFileExportLatticeGirders { get { return IsFlagOn(110); } }
        public bool FlagFileExportProductCodes { get { return IsFlagOn(111); } }
        public bool FlagObjectLog { get { return IsFlagOn(112); } }
        public bool FlagGeography { get { return IsFlagOn(113); } }
        public bool FlagSpot { get { return IsFlagOn(114); } }
        public bool FlagPin { get { return IsFlagOn(115); } }
        public bool FlagIFCCommonPset { get { return IsFlagOn(116); } }
        public bool FlagIFCFootingPset { get { return IsFlagOn(117); } }
        public bool FlagIFCSlabWallPset { get { return IsFlagOn(118); } }
        public bool FlagIFCBeamPset { get { return IsFlagOn(119); } }
        public bool FlagIFCSlabCurtainWallPset { get { return IsFlagOn(120); } }
        public bool FlagIFCRoofPset { get { return IsFlagOn(121); } }
        public bool FlagIFCStairPset { get { return IsFlagOn(122); } }
        public bool FlagIFCRampRailingPset { get { return IsFlagOn(123); } }
        public bool FlagIFCWindowDoorPset { get { return IsFlagOn(124); } }
        public bool FlagIFCDoorPset { get { return IsFlagOn(125); } }
        public bool FlagIFCCoveringPset { get { return IsFlagOn(126); } }
        public bool FlagIFCSpacePset { get { return IsFlagOn(127); } }
        /// <summary>
        /// Flag 128 is the top bit of the fourth chunk; flags 129 to 135 lie in a fifth chunk, so
        /// the string needs more than 32 hex digits to set them.
        /// </summary>
        public bool FlagIFCSitePset { get { return IsFlagOn(128); } }
        public bool FlagIFCBuildingStoreyPset { get { return IsFlagOn(129); } }
        public bool FlagIFCBuildingPset { get { return IsFlagOn(130); } }
        public bool FlagIFCStoreyPset { get { return IsFlagOn(131); } }
        public bool FlagAttachment { get { return IsFlagOn(132); } }
        public bool FlagIssue { get { return IsFlagOn(133); } }
        public bool FlagMaterialSurface { get { return IsFlagOn(134); } }
        public bool FlagIFC { get { return IsFlagOn(135); } }


        #endregion

        #endregion

        #region Hilfsfunktionen

        /// <summary>
        /// Hilfsfunktion, die anhand der Nummer einen Sub-Flag anzeigt. 
        /// Trägt der entsprechende Bit den Wert 0, dann ist das Flag nicht gesetzt.
        /// Trägt er den Wert 1, dann ist das Flag gesetzt
        /// </summary>
        /// <param name="number">Nummer des Sub-Flags, der erfragt wird.</param>
        /// <returns>Genau dann wahr, wenn der entsprechende Flag der angegebenen Nummer gesetzt ist.</returns>
        private bool IsFlagOn(int number) {
            var pos = number - 1; // weil Flag Zahlen mit 1 starten (Flag1, Flag2, Flag3), der Index des BitArray jedoch mit 0 (der Wert bei Index 0 ist Flag1, ...)

            // Positions beyond the parsed length read as false rather than throwing: with "0x05"
            // the array has 32 bits, so IsFlagOn(40) asks for index 39 and gets false.
            return (attributeFlags.Count > pos) && attributeFlags[pos];
        }

        #endregion

        /// <summary>
        /// Hilfs-Array, hier werden alle Flags abgespeichert
        /// </summary>
        private BitArray attributeFlags;
	}
}
