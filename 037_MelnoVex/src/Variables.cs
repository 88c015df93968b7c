/*
 * Builds a fixed lookup table of display entries for calculation quantities, and serves entries
 * from it by key. Each entry pairs a Units member with an HTML label and a LaTeX label; some
 * entries use translation keys instead, or code-dependent abbreviations, and some add an
 * explanation key. Both constructors end in SetVariables: one first turns a UnitSystem into Units
 * through UnitsFactory, the other takes a ready Units object. SetVariables stores Units, writes
 * every slot by integer index, and then calls SetReportVariables. Variable and VariableHtml read a
 * slot by casting an EnumVariable key to int, so the number written in each assignment is the key
 * value that later finds it.
 */
namespace MelnoVex
{
    #region Using
    using IxveTix;
    #endregion

    public partial class Variables : IVariables
    {
        #region Public Properties
        /// <summary>
        /// Reads through to the current Units object instead of keeping its own copy. It therefore
        /// reports whatever UnitSystem that object carries at the moment of the call. Units is
        /// assigned as the very first step of SetVariables, and both constructors run SetVariables,
        /// so this getter has an object to read once construction has finished.
        /// </summary>
        public UnitSystem UnitSystem
        {
            get
            {
                return this.Units.UnitSystem;
            }
        }
        /// <summary>
        /// The setter is private, so only members of Variables can change this property. The
        /// constructors receive a Code value and hand it to SetVariables, where it is passed with
        /// each code-dependent key to GetAbbreviationByCode.
        /// </summary>
        public Code Code { get; private set; }
        /// <summary>
        /// Assigned once per SetVariables call, before any table entry is built. Every entry takes
        /// its unit member from this object at the moment it is created, so giving Units a new
        /// value afterwards would not change the unit objects already stored in the array.
        /// </summary>
        public Units Units { get; private set; }
        #endregion

        #region Private Members
        /// <summary>
        /// The array is indexed by (int)EnumVariable, so its length must stay above the largest
        /// enum value in use. It has one slot per key before endOf. A larger key throws
        /// IndexOutOfRangeException when looked up. Slots that SetVariables never assigns stay
        /// null.
        /// </summary>
        private readonly DependentValue[] _arrayVariable = new DependentValue[(int)EnumVariable.endOf];
        #endregion

        #region Constructor
        /// <summary>
        /// Use this constructor when only a UnitSystem choice is at hand: UnitsFactory.CreateUnits
        /// builds the Units object, and then the table is filled exactly as in the other
        /// constructor. The code argument decides which abbreviation variants the code-dependent
        /// entries receive.
        /// </summary>
        public Variables(UnitSystem unitSystem, Code code)
        {
            this.SetVariables(UnitsFactory.CreateUnits(unitSystem), code);
        }
        /// <summary>
        /// Takes a Units instance as given, so whatever unit settings that object already holds
        /// flow into every entry built by SetVariables. UnitSystem later reports that same object's
        /// UnitSystem rather than a value chosen here.
        /// </summary>
        public Variables(Units units, Code code)
        {
            this.SetVariables(units, code);
        }
        #endregion

        /// <summary>
        /// Fills the whole table in one pass. Order inside this method matters in three ways: Units
        /// must be set before the first entry reads from it, an index written more than once keeps
        /// the DependentValue from its last write, and SetReportVariables runs only after every
        /// entry here exists. The statements are not in index order, so finding an entry means
        /// searching for its number rather than scanning a sequence. Each statement creates its own
        /// DependentValue, so no two slots share one object even when their labels match.
        /// </summary>
        void SetVariables(Units _units, Code code)
        {
            // Must come first, because every following statement reads a unit member from Units.
            // Moving it below any entry would build that entry from the previous Units value, or
            // from none at all when the constructor runs for the first time.
            Units = _units;

            // One VariableAbbreviations instance serves every code-dependent entry below.
            // GetAbbreviationByCode receives an EnumVariable member together with the code, and
            // its result is passed as the single label argument of a two-argument DependentValue
            // constructor, in place of the separate HTML and LaTeX strings used elsewhere.
            var abbreviations = new VariableAbbreviations();

            // Most entries use the three-argument form: the unit first, then the HTML label, then
            // the LaTeX label. The HTML form writes subscripts with sub tags and symbols as
            // numeric character references, while the LaTeX form writes subscripts as underscore
            // groups and symbols as backslash commands. In a regular C# string the doubled
            // backslash stores one backslash. Slot 0 is the lowest index in the table.
            _arrayVariable[0] = new DependentValue(Units.LCROSSD2, "A", "A");
            // Neighbouring slots that share a unit differ only in their subscript, which HTML
            // writes as A<sub>c</sub> and LaTeX as A_{c}. Slots 0 to 8 are the one run at the top
            // written strictly in index order.
            _arrayVariable[1] = new DependentValue(Units.LCROSSD2, "A<sub>c</sub>", "A_{c}");
            // Slot 2 uses ASTRAND where its neighbours use LCROSSD2 or AREINF, because the unit is
            // chosen per entry and not per base letter. The same three arguments are written to
            // slot 2 again further down, so that later write leaves the content unchanged.
            _arrayVariable[2] = new DependentValue(Units.ASTRAND, "A<sub>p</sub>", "A_{p}");
            _arrayVariable[3] = new DependentValue(Units.AREINF, "A<sub>s</sub>", "A_{s}");
            // Slots 3 to 7 all take AREINF and differ only in the text after the s in the
            // subscript. Adding a sibling means choosing a free index, since the array is filled
            // by number and not by symbol.
            _arrayVariable[4] = new DependentValue(Units.AREINF, "A<sub>s,d</sub>", "A_{s,d}");
            _arrayVariable[5] = new DependentValue(Units.AREINF, "A<sub>s,user</sub>", "A_{s,user}");
            _arrayVariable[6] = new DependentValue(Units.AREINF, "A<sub>s,max</sub>", "A_{s,max}");
            _arrayVariable[7] = new DependentValue(Units.AREINF, "A<sub>s,min</sub>", "A_{s,min}");
            // Slot 8 closes the first run; the next statement jumps to 25, and slots 9 to 24 are
            // filled much later in the method. Apart from repeated indexes, the order of
            // assignments has no effect on what the table holds.
            _arrayVariable[8] = new DependentValue(Units.LCROSSD3, "W", "W");
            // When both label arguments are VALTETIAStringTranslate objects, the entry carries
            // translation keys rather than literal text. The same key is passed twice, so the HTML
            // and LaTeX sides both refer to one key. Slots 624 and 625 reuse these two keys with
            // COEFF in place of PERCEN.
            _arrayVariable[25] = new DependentValue(Units.PERCEN, new VALTETIAStringTranslate("GUI_Value"), new VALTETIAStringTranslate("GUI_Value"));
            _arrayVariable[26] = new DependentValue(Units.PERCEN, new VALTETIAStringTranslate("GUI_Limit"), new VALTETIAStringTranslate("GUI_Limit"));
            // Slots 27 to 35 all use FORCE but are written in the order 27, 30, 31, 32, 33, 28,
            // 29, 34, 35. Each of them is written exactly once in this run, so the mixed order has
            // no effect on the result.
            _arrayVariable[27] = new DependentValue(Units.FORCE, "V<sub>Ed</sub>", "V_{Ed}");
            // The parenthesised part inside the subscript is ordinary label text and is carried
            // verbatim into both forms; only the sub tags versus the underscore braces differ
            // between the two labels.
            _arrayVariable[30] = new DependentValue(Units.FORCE, "V<sub>Rd,c(6.2a)</sub>", "V_{Rd,c(6.2a)}");
            _arrayVariable[31] = new DependentValue(Units.FORCE, "V<sub>Rd,c(6.2b)</sub>", "V_{Rd,c(6.2b)}");
            _arrayVariable[32] = new DependentValue(Units.FORCE, "V<sub>Rd,c</sub>", "V_{Rd,c}");
            _arrayVariable[33] = new DependentValue(Units.FORCE, "V<sub>Rd,s</sub>", "V_{Rd,s}");
            _arrayVariable[28] = new DependentValue(Units.FORCE, "V<sub>Rd</sub>", "V_{Rd}");
            _arrayVariable[29] = new DependentValue(Units.FORCE, "V<sub>Rd,max</sub>", "V_{Rd,max}");
            _arrayVariable[34] = new DependentValue(Units.FORCE, "V<sub>ccd</sub>", "V_{ccd}");
            _arrayVariable[35] = new DependentValue(Units.FORCE, "V<sub>t,d</sub>", "V_{td}");
            _arrayVariable[36] = new DependentValue(Units.COEFF, "C<sub>Rd,c</sub>", "C_{Rd,c}");
            // This HTML label holds a literal Unicode character instead of a numeric character
            // reference; both are valid HTML text, and the LaTeX side still uses a backslash
            // command. Slots 484 to 487 follow the same literal style.
            _arrayVariable[37] = new DependentValue(Units.COEFF, "ρ<sub>l</sub>", "\\rho_{l}");
            _arrayVariable[38] = new DependentValue(Units.COEFF, "k", "k");
            // Stress-type labels are spread over STRESS, RSTRESS and TSTRESS in the next lines,
            // for example f_{ck} with STRESS, f_{yk} with RSTRESS and f_{pk} with TSTRESS. The
            // unit member, not the base letter f, decides which of these an entry carries.
            _arrayVariable[39] = new DependentValue(Units.STRESS, "f<sub>ck</sub>", "f_{ck}");
            _arrayVariable[40] = new DependentValue(Units.RSTRESS, "f<sub>yk</sub>", "f_{yk}");
            _arrayVariable[41] = new DependentValue(Units.TSTRESS, "f<sub>pk</sub>", "f_{pk}");
            _arrayVariable[42] = new DependentValue(Units.TSTRESS, "f<sub>p0,1k</sub>", "f_{p0,1k}");
            _arrayVariable[43] = new DependentValue(Units.TSTRESS, "f<sub>pd</sub>", "f_{pd}");
            // The asterisk is plain text in both labels; in LaTeX math mode it prints as a literal
            // star rather than acting as markup.
            _arrayVariable[44] = new DependentValue(Units.TSTRESS, "k*f<sub>pd</sub>", "k*f_{pd}");
            _arrayVariable[45] = new DependentValue(Units.RSTRESS, "k*f<sub>yd</sub>", "k*f_{yd}");
            _arrayVariable[46] = new DependentValue(Units.RSTRESS, "f<sub>ud</sub>", "f_{ud}");
            _arrayVariable[47] = new DependentValue(Units.TSTRESS, "f<sub>pud</sub>", "f_{pud}");
            _arrayVariable[48] = new DependentValue(Units.RSTRESS, "k*f<sub>y</sub>", "k*f_{y}");
            _arrayVariable[49] = new DependentValue(Units.STRESS, "f<sub>cd</sub>", "f_{cd}");
            // Slot 688 sits among slots 49 to 53 here although its number is far from theirs.
            // Index and position are unrelated, and Variable reaches this entry only through a key
            // whose integer value is 688.
            _arrayVariable[688] = new DependentValue(Units.STRESS, "f<sub>cd,fat</sub>", "f_{cd,fat}");
            // Slots 50 to 53 are written in the order 53, 51, 52, 50, each exactly once, so the
            // reversed order leaves every one of them set.
            _arrayVariable[53] = new DependentValue(Units.STRESS, "f<sub>ctk,0.05</sub>", "f_{ctk,0.05}");
            _arrayVariable[51] = new DependentValue(Units.STRESS, "f<sub>ctm</sub>", "f_{ctm}");
            _arrayVariable[52] = new DependentValue(Units.STRESS, "f<sub>ctm,fl</sub>", "f_{ctm,fl}");
            _arrayVariable[50] = new DependentValue(Units.STRESS, "f<sub>cm</sub>", "f_{cm}");
            // Slot 440 is written again later in the method with exactly the same three arguments,
            // so the later object replaces this one without changing unit or labels. Braces around
            // the whole LaTeX label group the prime and subscript together, while HTML uses a sup
            // tag holding an apostrophe.
            _arrayVariable[440] = new DependentValue(Units.STRESS, "f<sub>c</sub><sup>'</sup>", "{f'_{c}}");
            _arrayVariable[442] = new DependentValue(Units.STRESS, "f<sub>r</sub>", "f_{r}");
            _arrayVariable[441] = new DependentValue(Units.STRESS, "f<sub>t</sub>", "f_{t}");
            _arrayVariable[443] = new DependentValue(Units.STRESS, "f<sub>ci</sub><sup>'</sup>", "{f'_{ci}}");
            _arrayVariable[444] = new DependentValue(Units.STRESS, "f<sub>c,28</sub><sup>'</sup>", "{f'_{c,28}}");
            // Slots 449 and 450 carry bare single letters with COEFF. The same letters recur
            // elsewhere under other units, for example b at slot 322 with LCROSS and at 769 with
            // LSTRUCT, so a label alone never identifies a slot.
            _arrayVariable[449] = new DependentValue(Units.COEFF, "a", "a");
            _arrayVariable[450] = new DependentValue(Units.COEFF, "b", "b");
            // Slots 339, 543, 553 and 621 carry this same unit and these same labels. They are
            // separate objects in separate slots, so editing the text of one does not change the
            // others; each must be edited where the labels are meant to stay equal.
            _arrayVariable[54] = new DependentValue(Units.COEFF, "k<sub>1</sub>", "k_{1}");
            _arrayVariable[55] = new DependentValue(Units.STRESS, "&#963;<sub>cp</sub>", "\\sigma_{cp}");
            // Slots 56 to 58 are written 56, 58, 57, all with LCROSS. Slot 107 later repeats the
            // unit and labels of slot 57 as a separate entry.
            _arrayVariable[56] = new DependentValue(Units.LCROSS, "b<sub>w</sub>", "b_{w}");
            _arrayVariable[58] = new DependentValue(Units.LCROSS, "b<sub>t</sub>", "b_{t}");
            _arrayVariable[57] = new DependentValue(Units.LCROSS, "b<sub>i</sub>", "b_{i}");
            _arrayVariable[59] = new DependentValue(Units.LCROSS, "d", "d");
            _arrayVariable[82] = new DependentValue(Units.LCROSS, "z", "z");
            // Slot 83 repeats the label z of slot 82 but with LSTRUCT instead of LCROSS, so one
            // label can appear under more than one unit and callers choose between them only by
            // key. Slots 60 and 751 form the same kind of pair for x, and slot 106 repeats slot 82
            // exactly.
            _arrayVariable[83] = new DependentValue(Units.LSTRUCT, "z", "z");
            _arrayVariable[81] = new DependentValue(Units.LCROSS, "s", "s");
            _arrayVariable[60] = new DependentValue(Units.LCROSS, "x", "x");
            _arrayVariable[751] = new DependentValue(Units.LSTRUCT, "x", "x");
            _arrayVariable[61] = new DependentValue(Units.STRESS, "&#957;<sub>min</sub>", "\\nu_{min}");
            _arrayVariable[87] = new DependentValue(Units.COEFF, "&#957;<sub>min</sub>", "\\nu_{1}");
            // Slots 76 to 80 use APL, a unit member different from the AREINF of slots 3 to 7,
            // even though their subscripts follow the same d, user and max pattern. Slots 650 to
            // 653 later reuse APL with that pattern.
            _arrayVariable[76] = new DependentValue(Units.APL, "a<sub>sw</sub>", "a_{sw}");
            _arrayVariable[77] = new DependentValue(Units.APL, "a<sub>sw,T</sub>", "a_{sw,T}");
            _arrayVariable[78] = new DependentValue(Units.APL, "a<sub>sw,d</sub>", "a_{sw,d}");
            _arrayVariable[79] = new DependentValue(Units.APL, "a<sub>sw,user</sub>", "a_{sw,user}");
            _arrayVariable[80] = new DependentValue(Units.APL, "a<sub>sw,max</sub>", "a_{sw,max}");
            _arrayVariable[86] = new DependentValue(Units.COEFF, "&#945;<sub>cw</sub>", "\\alpha_{cw}");
            // Slot 88 and slot 94 two lines below use ANGLERESULT for Greek-letter labels, whereas
            // slot 542 carries the same label as slot 94 with COEFF. The unit is fixed per slot,
            // so the two entries with equal text can be handled differently by whatever reads
            // their units.
            _arrayVariable[88] = new DependentValue(Units.ANGLERESULT, "&#952;", "\\theta");
            _arrayVariable[89] = new DependentValue(Units.COEFF, "&#956;", "\\mu");
            _arrayVariable[90] = new DependentValue(Units.LCROSSD4, "I", "I");
            _arrayVariable[91] = new DependentValue(Units.LCROSSD3, "S", "S");
            _arrayVariable[92] = new DependentValue(Units.COEFF, "&#945;<sub>l</sub>", "\\alpha_{l}");
            _arrayVariable[93] = new DependentValue(Units.LCROSS, "b<sub>w,c</sub>", "b_{w,c}");
            _arrayVariable[94] = new DependentValue(Units.ANGLERESULT, "&#952;<sub>min</sub>", "\\theta_{min}");
            // Slots 95 to 98 share STRESS and one base letter and differ only in their subscripts.
            // From slot 95 to slot 119 the statements run in plain index order.
            _arrayVariable[95] = new DependentValue(Units.STRESS, "v<sub>Edi</sub>", "v_{Edi}");
            _arrayVariable[96] = new DependentValue(Units.STRESS, "v<sub>Rdi</sub>", "v_{Rdi}");
            _arrayVariable[97] = new DependentValue(Units.STRESS, "v<sub>Rdci</sub>", "v_{Rdci}");
            _arrayVariable[98] = new DependentValue(Units.STRESS, "v<sub>Rdsi</sub>", "v_{Rdsi}");
            _arrayVariable[99] = new DependentValue(Units.COEFF, "&#961;", "\\rho");
            // Slots 100 and 101 carry the same label c, once with COEFF and once with STRESS, and
            // slot 102 repeats slot 89 exactly. Each is still its own object, reachable only
            // through its own key.
            _arrayVariable[100] = new DependentValue(Units.COEFF, "c", "c");
            _arrayVariable[101] = new DependentValue(Units.STRESS, "c", "c");
            _arrayVariable[102] = new DependentValue(Units.COEFF, "&#956;", "\\mu");
            _arrayVariable[103] = new DependentValue(Units.STRESS, "&#963;<sub>n</sub>", "\\sigma_{n}");
            _arrayVariable[104] = new DependentValue(Units.COEFF, "&#946;", "\\beta");
            // Slot 105 repeats the unit and both labels of slot 27, and slots 106 and 107 repeat
            // slots 82 and 57. Separate slots let each key own an entry even where the visible
            // text coincides.
            _arrayVariable[105] = new DependentValue(Units.FORCE, "V<sub>Ed</sub>", "V_{Ed}");
            _arrayVariable[106] = new DependentValue(Units.LCROSS, "z", "z");
            _arrayVariable[107] = new DependentValue(Units.LCROSS, "b<sub>i</sub>", "b_{i}");
            _arrayVariable[108] = new DependentValue(Units.FORCE, "N<sub>lo</sub>", "N_{lo}");
            _arrayVariable[109] = new DependentValue(Units.FORCE, "N<sub>up</sub>", "N_{up}");
            // Slots 110 and 111 share the base letter K but not the unit: COEFF for the first and
            // STRESS for the second.
            _arrayVariable[110] = new DependentValue(Units.COEFF, "K<sub>1</sub>", "K_{1}");
            _arrayVariable[111] = new DependentValue(Units.STRESS, "K<sub>2</sub>", "K_{2}");
            _arrayVariable[112] = new DependentValue(Units.FORCE, "V<sub>ui</sub>", "V_{ui}");
            _arrayVariable[113] = new DependentValue(Units.FORCE, "V<sub>ni</sub>", "V_{ni}");
            _arrayVariable[114] = new DependentValue(Units.FORCE, "V<sub>ri</sub>", "V_{ri}");
            _arrayVariable[115] = new DependentValue(Units.LCROSSD2, "A<sub>cv</sub>", "A_{cv}");
            _arrayVariable[116] = new DependentValue(Units.AREINF, "A<sub>fv</sub>", "A_{fv}");
            _arrayVariable[117] = new DependentValue(Units.FORCE, "P<sub>c</sub>", "P_{c}");
            _arrayVariable[118] = new DependentValue(Units.LCROSS, "L<sub>vi</sub>", "L_{vi}");
            _arrayVariable[119] = new DependentValue(Units.LCROSS, "b<sub>vi</sub>", "b_{vi}");
            _arrayVariable[439] = new DependentValue(Units.COEFF, "&#960;", "\\pi");
            _arrayVariable[420] = new DependentValue(Units.LCROSS, "c<sub>s,y</sub>", "c_{s,y}");
            _arrayVariable[421] = new DependentValue(Units.LCROSS, "c<sub>s,z</sub>", "c_{s,z}");
            _arrayVariable[422] = new DependentValue(Units.LCROSS, "c<sub>s</sub>", "c_{s}");
            // The four-argument form: after unit, HTML label and LaTeX label comes a
            // VALTETIAStringTranslate explanation key. Only some entries supply it; most use the
            // three-argument form, and slot 870 passes null in that position explicitly.
            _arrayVariable[62] = new DependentValue(Units.STRAIN, "&#916;&#949;", "\\Delta \\varepsilon", new VALTETIAStringTranslate("GUI_ExplanationInteraction"));
            _arrayVariable[73] = new DependentValue(Units.STRAIN, "&#949;", "\\varepsilon");
            _arrayVariable[409] = new DependentValue(Units.STRAIN, "&#949;<sub>lim</sub>", "\\varepsilon_{lim}");
            // Slots 408 and 410 take their labels from GetAbbreviationByCode, keyed by an
            // EnumVariable member and the code given to the constructor. Their text can therefore
            // differ from one code to another while the unit stays STRESS. The abbreviation is
            // fetched once, here, and stored in the entry.
            _arrayVariable[408] = new DependentValue(Units.STRESS, abbreviations.GetAbbreviationByCode(EnumVariable.Stress, code));
            _arrayVariable[410] = new DependentValue(Units.STRESS, abbreviations.GetAbbreviationByCode(EnumVariable.StressLimit, code));
            _arrayVariable[65] = new DependentValue(Units.TSTRESS, "&#963;<sub>pe</sub>", "\\sigma_{pe}");
            // Slots 63 to 68 are written in the order 65, 63, 64, 66, 67, 68, all with TSTRESS;
            // each is written once, so the order is irrelevant to the result.
            _arrayVariable[63] = new DependentValue(Units.TSTRESS, "&#916;&#963;<sub>p</sub>", "\\Delta \\sigma_{p}");
            _arrayVariable[64] = new DependentValue(Units.TSTRESS, "&#916;&#963;<sub>p,lim</sub>", "\\Delta \\sigma_{p,lim}");
            _arrayVariable[66] = new DependentValue(Units.TSTRESS, "&#916;&#963;<sub>var</sub>", "\\Delta \\sigma_{var}");
            _arrayVariable[67] = new DependentValue(Units.TSTRESS, "&#916;f<sub>p</sub>", "\\Delta \\f_{p}");
            _arrayVariable[68] = new DependentValue(Units.TSTRESS, "&#916;f<sub>var</sub>", "\\Delta \\f_{var}");
            _arrayVariable[69] = new DependentValue(Units.FORCE, "F<sub>pEd</sub>", "F_{pEd}");
            _arrayVariable[70] = new DependentValue(Units.FORCE, "F<sub>pRd</sub>", "F_{pRd}");
            _arrayVariable[71] = new DependentValue(Units.FORCE, "F<sub>pu</sub>", "F_{pu}");
            _arrayVariable[72] = new DependentValue(Units.FORCE, "F<sub>pr</sub>", "F_{pr}");
            // Slots 120 to 128 cover N, V and M labels with subscripts. Within this run FORCE goes
            // with N and V and MOMENT with M, without exception.
            _arrayVariable[120] = new DependentValue(Units.FORCE, "N", "N");
            _arrayVariable[121] = new DependentValue(Units.FORCE, "V<sub>y</sub>", "V_{y}");
            _arrayVariable[122] = new DependentValue(Units.FORCE, "V<sub>z</sub>", "V_{z}");
            _arrayVariable[123] = new DependentValue(Units.MOMENT, "M<sub>x</sub>", "M_{x}");
            _arrayVariable[124] = new DependentValue(Units.MOMENT, "M<sub>y</sub>", "M_{y}");
            _arrayVariable[125] = new DependentValue(Units.MOMENT, "M<sub>z</sub>", "M_{z}");
            _arrayVariable[126] = new DependentValue(Units.MOMENT, "M<sub>1</sub>", "M_{1}");
            _arrayVariable[127] = new DependentValue(Units.MOMENT, "M<sub>2</sub>", "M_{2}");
            _arrayVariable[128] = new DependentValue(Units.MOMENT, "M", "M");
            // Slots 133 to 140 keep the same FORCE and MOMENT split for further subscripts. Slots
            // 129 to 132 are left out here and filled a few lines below from abbreviations,
            // closing the gap in the numbering.
            _arrayVariable[133] = new DependentValue(Units.FORCE, "N<sub>lt</sub>", "N_{lt}");
            _arrayVariable[134] = new DependentValue(Units.MOMENT, "M<sub>lt,y</sub>", "M_{lt,y}");
            _arrayVariable[135] = new DependentValue(Units.MOMENT, "M<sub>lt,z</sub>", "M_{lt,z}");
            _arrayVariable[136] = new DependentValue(Units.MOMENT, "M<sub>lt,1</sub>", "M_{lt,1}");
            _arrayVariable[137] = new DependentValue(Units.MOMENT, "M<sub>lt,2</sub>", "M_{lt,2}");
            _arrayVariable[138] = new DependentValue(Units.FORCE, "N<sub>cr</sub>", "N_{cr}");
            _arrayVariable[139] = new DependentValue(Units.MOMENT, "M<sub>y,cr</sub>", "M_{y,cr}");
            _arrayVariable[140] = new DependentValue(Units.MOMENT, "M<sub>z,cr</sub>", "M_{z,cr}");
            // Slots 129 to 132 and 141 to 144 are code-dependent: each passes a different
            // EnumVariable member to GetAbbreviationByCode, so each slot can receive its own label
            // variant for one and the same code.
            _arrayVariable[129] = new DependentValue(Units.MOMENT, abbreviations.GetAbbreviationByCode(EnumVariable.MEd, code));
            // Slots 160 to 163 sit among the code-dependent moment slots but use fixed labels, so
            // their text is the same for every code.
            _arrayVariable[160] = new DependentValue(Units.MOMENT, "M<sub>Ed,y</sub>", "M_{Ed,y}");
            _arrayVariable[161] = new DependentValue(Units.MOMENT, "M<sub>Ed,z</sub>", "M_{Ed,z}");
            _arrayVariable[162] = new DependentValue(Units.MOMENT, "M<sub>Ed,1</sub>", "M_{Ed,1}");
            _arrayVariable[163] = new DependentValue(Units.MOMENT, "M<sub>Ed,2</sub>", "M_{Ed,2}");
            _arrayVariable[130] = new DependentValue(Units.MOMENT, abbreviations.GetAbbreviationByCode(EnumVariable.MRd, code));
            _arrayVariable[131] = new DependentValue(Units.MOMENT, abbreviations.GetAbbreviationByCode(EnumVariable.MRd1, code));
            _arrayVariable[132] = new DependentValue(Units.MOMENT, abbreviations.GetAbbreviationByCode(EnumVariable.MRd2, code));
            _arrayVariable[141] = new DependentValue(Units.FORCE, abbreviations.GetAbbreviationByCode(EnumVariable.NEd, code));
            _arrayVariable[142] = new DependentValue(Units.FORCE, abbreviations.GetAbbreviationByCode(EnumVariable.NRd, code));
            _arrayVariable[143] = new DependentValue(Units.FORCE, abbreviations.GetAbbreviationByCode(EnumVariable.NRd1, code));
            _arrayVariable[144] = new DependentValue(Units.FORCE, abbreviations.GetAbbreviationByCode(EnumVariable.NRd2, code));
            _arrayVariable[145] = new DependentValue(Units.FORCE, "N<sub>Ed,qp</sub>", "N_{ed,qp}");
            // Slots 146 to 151, all MOMENT, come in two kinds: 147, 149, 150 and 151 take
            // code-dependent labels, while 146 and 148 keep fixed labels and add a translation key
            // as explanation. Slot 151 is written first, before 146.
            _arrayVariable[151] = new DependentValue(Units.MOMENT, abbreviations.GetAbbreviationByCode(EnumVariable.EdPp, code));
            _arrayVariable[146] = new DependentValue(Units.MOMENT, "P<sub>p</sub>", "P_{p}", new VALTETIAStringTranslate("GUI_Pp_Explanation"));
            _arrayVariable[147] = new DependentValue(Units.MOMENT, abbreviations.GetAbbreviationByCode(EnumVariable.Ed, code));
            _arrayVariable[148] = new DependentValue(Units.MOMENT, "R<sub>d</sub>", "R_{d}", new VALTETIAStringTranslate("GUI_Rd"));
            _arrayVariable[149] = new DependentValue(Units.MOMENT, abbreviations.GetAbbreviationByCode(EnumVariable.Rd1, code));
            _arrayVariable[150] = new DependentValue(Units.MOMENT, abbreviations.GetAbbreviationByCode(EnumVariable.Rd2, code));
            _arrayVariable[16] = new DependentValue(Units.LCROSSD, "C<sub>g,y</sub>", "C_{g,y}");
            _arrayVariable[17] = new DependentValue(Units.LCROSSD, "C<sub>g,z</sub>", "C_{g,z}");
            _arrayVariable[18] = new DependentValue(Units.LCROSSD3, "S<sub>y</sub>", "S_{y}");
            _arrayVariable[19] = new DependentValue(Units.LCROSSD3, "S<sub>z</sub>", "S_{z}");
            _arrayVariable[20] = new DependentValue(Units.LCROSSD4, "I<sub>yz</sub>", "I_{yz}");
            _arrayVariable[21] = new DependentValue(Units.LCROSSD4, "I<sub>y</sub>", "I_{y}");
            _arrayVariable[22] = new DependentValue(Units.LCROSSD4, "I<sub>z</sub>", "I_{z}");
            // Slots 9 to 14 all use EMOD and differ by subscript or by a parenthesised suffix, and
            // slot 15 switches to COEFF. Slot 276 later repeats slot 15's unit and labels as a
            // separate entry.
            _arrayVariable[9] = new DependentValue(Units.EMOD, "E<sub>(t)</sub>", "E_{(t)}");
            _arrayVariable[10] = new DependentValue(Units.EMOD, "E<sub>(28)</sub>", "E_{(28)}");
            _arrayVariable[11] = new DependentValue(Units.EMOD, "E<sub>c,eff</sub>", "E_{c,eff}");
            _arrayVariable[12] = new DependentValue(Units.EMOD, "E<sub>c,eff</sub>(t<sub>ref</sub>)", "E_{c,eff}(t_{ref})");
            _arrayVariable[13] = new DependentValue(Units.EMOD, "E<sub>cm</sub>", "E_{cm}");
            _arrayVariable[14] = new DependentValue(Units.EMOD, "E<sub>cm</sub>(t<sub>ref</sub>)", "E_{cm}(t_{ref})");
            _arrayVariable[15] = new DependentValue(Units.COEFF, "&#945;<sub>e</sub>", "\\alpha_{e}");
            // With slots 23 and 24 written, every index from 0 to 35 now holds an entry: 0 to 8
            // came first, 25 to 35 next, then 16 to 22 and 9 to 15.
            _arrayVariable[23] = new DependentValue(Units.LCROSSD, "Y", "Y");
            _arrayVariable[24] = new DependentValue(Units.LCROSSD, "Z", "Z");
            // Slot 74 uses literal text and slot 75 a translation key, both with UTIL. The other
            // UTIL entries in this method are 590 and 873 to 876, while slots 933 to 943 carry
            // similar UC text under COEFF.
            _arrayVariable[74] = new DependentValue(Units.UTIL, "UC", "UC");
            _arrayVariable[75] = new DependentValue(Units.UTIL, new VALTETIAStringTranslate("GUI_Utilization"), new VALTETIAStringTranslate("GUI_Utilization"));
            _arrayVariable[399] = new DependentValue(Units.STATION, new VALTETIAStringTranslate("GUI_Stationing"), new VALTETIAStringTranslate("GUI_Stationing"));
            // Slot 400 and slots 402 to 407 pass null as the unit and carry translation keys only.
            // VariableHtml passes whatever Unit these entries report into DependentValueHtml, so
            // code that reads a unit from them should not count on a unit object being there.
            _arrayVariable[400] = new DependentValue(null, new VALTETIAStringTranslate("GUI_Girder"), new VALTETIAStringTranslate("GUI_Girder"));
            // Slots 397, 398 and 401 share AGE: 398 uses a literal letter while 397 and 401 use
            // translation keys. Slot 399 is the one entry in this group with STATION.
            _arrayVariable[397] = new DependentValue(Units.AGE, new VALTETIAStringTranslate("GUI_Age"), new VALTETIAStringTranslate("GUI_Age"));
            _arrayVariable[401] = new DependentValue(Units.AGE, new VALTETIAStringTranslate("GUI_GlobalTime"), new VALTETIAStringTranslate("GUI_GlobalTime"));
            _arrayVariable[398] = new DependentValue(Units.AGE, "t", "t");
            _arrayVariable[403] = new DependentValue(null, new VALTETIAStringTranslate("GUI_Comp"), new VALTETIAStringTranslate("GUI_Comp"));
            _arrayVariable[402] = new DependentValue(null, new VALTETIAStringTranslate("GUI_Component"), new VALTETIAStringTranslate("GUI_Component"));
            _arrayVariable[405] = new DependentValue(null, new VALTETIAStringTranslate("GUI_Envelope"), new VALTETIAStringTranslate("GUI_Envelope"));
            _arrayVariable[407] = new DependentValue(null, new VALTETIAStringTranslate("GUI_Point"), new VALTETIAStringTranslate("GUI_Point"));
            _arrayVariable[406] = new DependentValue(null, new VALTETIAStringTranslate("GUI_Extreme"), new VALTETIAStringTranslate("GUI_Extreme"));
            _arrayVariable[404] = new DependentValue(null, new VALTETIAStringTranslate("GUI_CheckType"), new VALTETIAStringTranslate("GUI_CheckType"));
            // Slot 411 carries a symbol label with LSMALL. Slots 329 to 331 carry the same HTML
            // text with RLSMALL or TLSMALL and differ only in their LaTeX subscripts, so the HTML
            // text alone does not tell those entries apart.
            _arrayVariable[411] = new DependentValue(Units.LSMALL, "&#981;", "\\phi");
            _arrayVariable[412] = new DependentValue(Units.LSMALL, new VALTETIAStringTranslate("GUI_Distance"), new VALTETIAStringTranslate("GUI_Distance"));
            // Slots 415 and 416 both use the label G and differ only in unit, WEIGHT against
            // WEIGHTVOLUME.
            _arrayVariable[415] = new DependentValue(Units.WEIGHT, "G", "G");
            _arrayVariable[416] = new DependentValue(Units.WEIGHTVOLUME, "G", "G");
            _arrayVariable[417] = new DependentValue(Units.COEFF, new VALTETIAStringTranslate("GUI_Legs"), new VALTETIAStringTranslate("GUI_Legs"));
            _arrayVariable[418] = new DependentValue(Units.LCROSS, new VALTETIAStringTranslate("GUI_Spacing"), new VALTETIAStringTranslate("GUI_Spacing"));
            // Slots 413, 414 and 419 use LSMALL for d labels, whereas slots 516 and 517 carry the
            // max and min d subscripts with LCROSS.
            _arrayVariable[419] = new DependentValue(Units.LSMALL, "d", "d");
            _arrayVariable[413] = new DependentValue(Units.LSMALL, "d<sub>max</sub>", "d_{max}");
            _arrayVariable[414] = new DependentValue(Units.LSMALL, "d<sub>min</sub>", "d_{min}");
            // Slots 152, 153, 85 and 84 are written in that order; 84 and 153 use RSTRESS while 85
            // uses STRESS.
            _arrayVariable[152] = new DependentValue(Units.COEFF, "&#969;", "\\omega");
            _arrayVariable[153] = new DependentValue(Units.RSTRESS, "f<sub>yd</sub>", "f_{yd}");
            _arrayVariable[85] = new DependentValue(Units.STRESS, "f<sub>ctd</sub>", "f_{ctd}");
            _arrayVariable[84] = new DependentValue(Units.RSTRESS, "f<sub>ywd</sub>", "f_{ywd}");
            // Slots 154 to 159 are written 154, 155, 158, 159, 156, 157, each once. The qp part of
            // the subscript marks slots 158 and 159 in both label forms.
            _arrayVariable[154] = new DependentValue(Units.COEFF, "r<sub>m,y</sub>", "r_{m,y}");
            _arrayVariable[155] = new DependentValue(Units.COEFF, "r<sub>m,z</sub>", "r_{m,z}");
            _arrayVariable[158] = new DependentValue(Units.COEFF, "r<sub>m,qp,y</sub>", "r_{m,qp,y}");
            _arrayVariable[159] = new DependentValue(Units.COEFF, "r<sub>m,qp,z</sub>", "r_{m,qp,z}");
            _arrayVariable[156] = new DependentValue(Units.COEFF, "r<sub>m,1</sub>", "r_{m,1}");
            _arrayVariable[157] = new DependentValue(Units.COEFF, "r<sub>m,2</sub>", "r_{m,2}");
            // Slots 164 to 175 are MOMENT entries in index order, each direction subscript
            // appearing with and without the qp part.
            _arrayVariable[164] = new DependentValue(Units.MOMENT, "M<sub>01,z</sub>", "M_{01,z}");
            _arrayVariable[165] = new DependentValue(Units.MOMENT, "M<sub>02,z</sub>", "M_{02,z}");
            _arrayVariable[166] = new DependentValue(Units.MOMENT, "M<sub>01qp,z</sub>", "M_{01qp,z}");
            _arrayVariable[167] = new DependentValue(Units.MOMENT, "M<sub>02qp,z</sub>", "M_{02qp,z}");
            _arrayVariable[168] = new DependentValue(Units.MOMENT, "M<sub>01,1</sub>", "M_{01,1}");
            _arrayVariable[169] = new DependentValue(Units.MOMENT, "M<sub>02,1</sub>", "M_{02,1}");
            _arrayVariable[170] = new DependentValue(Units.MOMENT, "M<sub>01,y</sub>", "M_{01,y}");
            _arrayVariable[171] = new DependentValue(Units.MOMENT, "M<sub>02,y</sub>", "M_{02,y}");
            _arrayVariable[172] = new DependentValue(Units.MOMENT, "M<sub>01qp,y</sub>", "M_{01qp,y}");
            _arrayVariable[173] = new DependentValue(Units.MOMENT, "M<sub>02qp,y</sub>", "M_{02qp,y}");
            _arrayVariable[174] = new DependentValue(Units.MOMENT, "M<sub>01,2</sub>", "M_{01,2}");
            _arrayVariable[175] = new DependentValue(Units.MOMENT, "M<sub>02,2</sub>", "M_{02,2}");
            // Slots 176 to 180 use COEFF; the HTML side writes the Greek letter as a character
            // reference and the LaTeX side as a backslash command.
            _arrayVariable[176] = new DependentValue(Units.COEFF, "&#966;<sub>ef,y</sub>", "\\varphi_{ef,y}");
            _arrayVariable[177] = new DependentValue(Units.COEFF, "&#966;<sub>ef,z</sub>", "\\varphi_{ef,z}");
            _arrayVariable[178] = new DependentValue(Units.COEFF, "&#966;<sub>ef,1</sub>", "\\varphi_{ef,1}");
            _arrayVariable[179] = new DependentValue(Units.COEFF, "&#966;<sub>ef,2</sub>", "\\varphi_{ef,2}");
            _arrayVariable[180] = new DependentValue(Units.COEFF, "r<sub>ef,z</sub>", "\\varphi_{(\\infty,t0)}");
            _arrayVariable[181] = new DependentValue(Units.MOMENT, "M<sub>0Eqp,y</sub>", "M_{0Eqp,y}");
            _arrayVariable[182] = new DependentValue(Units.MOMENT, "M<sub>0Eqp,z</sub>", "M_{0Eqp,z}");
            _arrayVariable[183] = new DependentValue(Units.MOMENT, "M<sub>0Eqp,1</sub>", "M_{0Eqp,1}");
            _arrayVariable[184] = new DependentValue(Units.MOMENT, "M<sub>0Eqp,2</sub>", "M_{0Eqp,2}");
            _arrayVariable[185] = new DependentValue(Units.MOMENT, "M<sub>0Ed,y</sub>", "M_{0Ed,y}");
            _arrayVariable[186] = new DependentValue(Units.MOMENT, "M<sub>0Ed,z</sub>", "M_{0Ed,z}");
            _arrayVariable[187] = new DependentValue(Units.MOMENT, "M<sub>0Ed,lt,y</sub>", "M_{0Ed,lt,y}");
            _arrayVariable[188] = new DependentValue(Units.MOMENT, "M<sub>0Ed,lt,z</sub>", "M_{0Ed,lt,z}");
            _arrayVariable[189] = new DependentValue(Units.MOMENT, "M<sub>0Ed,1</sub>", "M_{0Ed,1}");
            _arrayVariable[190] = new DependentValue(Units.MOMENT, "M<sub>0Ed,2</sub>", "M_{0Ed,2}");
            _arrayVariable[191] = new DependentValue(Units.MOMENT, "M<sub>0Ed,lt,1</sub>", "M_{0Ed,lt,1}");
            _arrayVariable[192] = new DependentValue(Units.MOMENT, "M<sub>0Ed,lt,2</sub>", "M_{0Ed,lt,2}");
            // Slots 193 to 204 pair top and bottom subscripts with y, z, 1 and 2, all with MOMENT
            // and all in index order.
            _arrayVariable[193] = new DependentValue(Units.MOMENT, "M<sub>top,y</sub>", "M_{top,y}");
            _arrayVariable[194] = new DependentValue(Units.MOMENT, "M<sub>top,z</sub>", "M_{top,z}");
            _arrayVariable[195] = new DependentValue(Units.MOMENT, "M<sub>bottom,y</sub>", "M_{bottom,y}");
            _arrayVariable[196] = new DependentValue(Units.MOMENT, "M<sub>bottom,z</sub>", "M_{bottom,z}");
            _arrayVariable[197] = new DependentValue(Units.MOMENT, "M<sub>top,qp,y</sub>", "M_{top,qp,y}");
            _arrayVariable[198] = new DependentValue(Units.MOMENT, "M<sub>top,qp,z</sub>", "M_{top,qp,z}");
            _arrayVariable[199] = new DependentValue(Units.MOMENT, "M<sub>bottom,qp,y</sub>", "M_{bottom,qp,y}");
            _arrayVariable[200] = new DependentValue(Units.MOMENT, "M<sub>bottom,qp,z</sub>", "M_{bottom,qp,z}");
            _arrayVariable[201] = new DependentValue(Units.MOMENT, "M<sub>top,1</sub>", "M_{top,1}");
            _arrayVariable[202] = new DependentValue(Units.MOMENT, "M<sub>top,2</sub>", "M_{top,2}");
            _arrayVariable[203] = new DependentValue(Units.MOMENT, "M<sub>bottom,1</sub>", "M_{bottom,1}");
            _arrayVariable[204] = new DependentValue(Units.MOMENT, "M<sub>bottom,2</sub>", "M_{bottom,2}");
            // Slots 205 to 208 and later 228 to 232 carry one Greek base symbol with COEFF; 228 to
            // 232 insert lim before the direction in the subscript.
            _arrayVariable[205] = new DependentValue(Units.COEFF, "&#955;<sub>y</sub>", "\\lambda_{y}");
            _arrayVariable[206] = new DependentValue(Units.COEFF, "&#955;<sub>z</sub>", "\\lambda_{z}");
            _arrayVariable[207] = new DependentValue(Units.COEFF, "&#955;<sub>1</sub>", "\\lambda_{1}");
            _arrayVariable[208] = new DependentValue(Units.COEFF, "&#955;<sub>2</sub>", "\\lambda_{2}");
            // Slots 217, 218 and 221 use LSTRUCT, but 219, 220, 222 and 223, which add direction
            // subscripts to the same base label, use LCROSSD. Slot 221 is written before 219.
            _arrayVariable[217] = new DependentValue(Units.LSTRUCT, "l", "l");
            _arrayVariable[218] = new DependentValue(Units.LSTRUCT, "l<sub>0</sub>", "l_{0}");
            _arrayVariable[221] = new DependentValue(Units.LSTRUCT, "l<sub>0,res</sub>", "l_{0,res}");
            _arrayVariable[219] = new DependentValue(Units.LCROSSD, "l<sub>0y</sub>", "l_{0y}");
            _arrayVariable[220] = new DependentValue(Units.LCROSSD, "l<sub>0z</sub>", "l_{0z}");
            _arrayVariable[222] = new DependentValue(Units.LCROSSD, "l<sub>0,1</sub>", "l_{0,1}");
            _arrayVariable[223] = new DependentValue(Units.LCROSSD, "l<sub>0,2</sub>", "l_{0,2}");
            _arrayVariable[224] = new DependentValue(Units.LCROSSD, "i<sub>y</sub>", "i_{y}");
            _arrayVariable[225] = new DependentValue(Units.LCROSSD, "i<sub>z</sub>", "i_{z}");
            _arrayVariable[226] = new DependentValue(Units.LCROSSD, "i<sub>1</sub>", "i_{1}");
            _arrayVariable[227] = new DependentValue(Units.LCROSSD, "i<sub>2</sub>", "i_{2}");
            _arrayVariable[228] = new DependentValue(Units.COEFF, "&#955;<sub>lim</sub>", "\\lambda_{lim}");
            _arrayVariable[229] = new DependentValue(Units.COEFF, "&#955;<sub>lim,y</sub>", "\\lambda_{lim,y}");
            _arrayVariable[230] = new DependentValue(Units.COEFF, "&#955;<sub>lim,z</sub>", "\\lambda_{lim,z}");
            _arrayVariable[231] = new DependentValue(Units.COEFF, "&#955;<sub>lim,1</sub>", "\\lambda_{lim,1}");
            _arrayVariable[232] = new DependentValue(Units.COEFF, "&#955;<sub>lim,2</sub>", "\\lambda_{lim,2}");
            // Slots 233 to 241 carry capital-letter labels with COEFF. Slot 242 uses N with COEFF,
            // the same text that slot 120 carries with FORCE.
            _arrayVariable[233] = new DependentValue(Units.COEFF, "A<sub>y</sub>", "A_{y}");
            _arrayVariable[234] = new DependentValue(Units.COEFF, "A<sub>z</sub>", "A_{z}");
            _arrayVariable[235] = new DependentValue(Units.COEFF, "A<sub>1</sub>", "A_{1}");
            _arrayVariable[236] = new DependentValue(Units.COEFF, "A<sub>2</sub>", "A_{2}");
            _arrayVariable[237] = new DependentValue(Units.COEFF, "B", "B");
            _arrayVariable[238] = new DependentValue(Units.COEFF, "C<sub>y</sub>", "C_{y}");
            _arrayVariable[239] = new DependentValue(Units.COEFF, "C<sub>z</sub>", "C_{z}");
            _arrayVariable[240] = new DependentValue(Units.COEFF, "C<sub>1</sub>", "C_{1}");
            _arrayVariable[241] = new DependentValue(Units.COEFF, "C<sub>2</sub>", "C_{2}");
            _arrayVariable[242] = new DependentValue(Units.COEFF, "N", "N");
            // Slots 243 to 253 split by letter case: upper-case K for 243 to 247 and 253,
            // lower-case k for 248 to 252. Slot 253 is written straight after 247.
            _arrayVariable[243] = new DependentValue(Units.COEFF, "K<sub>r</sub>", "K_{r}");
            _arrayVariable[244] = new DependentValue(Units.COEFF, "K<sub>&#966;,y</sub>", "K_{\\varphi,y}");
            _arrayVariable[245] = new DependentValue(Units.COEFF, "K<sub>&#966;,z</sub>", "K_{\\varphi,z}");
            _arrayVariable[246] = new DependentValue(Units.COEFF, "K<sub>&#966;,1</sub>", "K_{\\varphi,1}");
            _arrayVariable[247] = new DependentValue(Units.COEFF, "K<sub>&#966;,2</sub>", "K_{\\varphi,2}");
            _arrayVariable[253] = new DependentValue(Units.COEFF, "K<sub>&#966;,y/z</sub>", "K_{\\varphi,y/z}");
            _arrayVariable[248] = new DependentValue(Units.COEFF, "k<sub>r</sub>", "k_{r}");
            _arrayVariable[249] = new DependentValue(Units.COEFF, "k<sub>&#966;,y</sub>", "k_{\\varphi,y}");
            _arrayVariable[250] = new DependentValue(Units.COEFF, "k<sub>&#966;,z</sub>", "k_{\\varphi,z}");
            _arrayVariable[251] = new DependentValue(Units.COEFF, "k<sub>&#966;,1</sub>", "k_{\\varphi,1}");
            _arrayVariable[252] = new DependentValue(Units.COEFF, "k<sub>&#966;,2</sub>", "k_{\\varphi,2}");
            _arrayVariable[254] = new DependentValue(Units.COEFF, "&#946;<sub>&#966;ef,y</sub>", "\\beta \\varphi_{ef,y}");
            _arrayVariable[255] = new DependentValue(Units.COEFF, "&#946;<sub>&#966;ef,z</sub>", "\\beta \\varphi_{ef,z}");
            // Slots 209 to 216 fill the gap left before 217. For 209 to 212 the LaTeX subscript
            // has no braces, as in \beta_y, which LaTeX accepts because an underscore followed by
            // a single token subscripts just that token.
            _arrayVariable[209] = new DependentValue(Units.COEFF, "&#946;<sub>y</sub>", "\\beta_y");
            _arrayVariable[210] = new DependentValue(Units.COEFF, "&#946;<sub>z</sub>", "\\beta_z");
            _arrayVariable[211] = new DependentValue(Units.COEFF, "&#946;<sub>1</sub>", "\\beta_1");
            _arrayVariable[212] = new DependentValue(Units.COEFF, "&#946;<sub>2</sub>", "\\beta_2");
            _arrayVariable[213] = new DependentValue(Units.COEFF, "&#946;<sub>fck,y</sub>", "\\beta_{fck,y}");
            _arrayVariable[214] = new DependentValue(Units.COEFF, "&#946;<sub>fck,z</sub>", "\\beta_{fck,z}");
            _arrayVariable[215] = new DependentValue(Units.COEFF, "&#946;<sub>fck,1</sub>", "\\beta_{fck,1}");
            _arrayVariable[216] = new DependentValue(Units.COEFF, "&#946;<sub>fck,2</sub>", "\\beta_{fck,2}");
            _arrayVariable[256] = new DependentValue(Units.COEFF, "n<sub>u</sub>", "n_{u}");
            _arrayVariable[257] = new DependentValue(Units.COEFF, "n", "n");
            _arrayVariable[258] = new DependentValue(Units.COEFF, "n<sub>bal</sub>", "n_{bal}");
            // Slot 259 uses MOMENT and slot 260 LCROSS for the combined y/z subscript; the
            // per-direction variants follow at 277 to 288.
            _arrayVariable[259] = new DependentValue(Units.MOMENT, "M<sub>2,y/z</sub>", "M_{2,y/z}");
            _arrayVariable[260] = new DependentValue(Units.LCROSS, "e<sub>2,y/z</sub>", "e_{2,y/z}");
            // Slots 281 to 288 are written with z before y in each pair, 282 before 281 and 286
            // before 285, each once.
            _arrayVariable[282] = new DependentValue(Units.LCROSS, "e<sub>2,z</sub>", "e_{2,z}");
            _arrayVariable[281] = new DependentValue(Units.LCROSS, "e<sub>2,y</sub>", "e_{2,y}");
            _arrayVariable[283] = new DependentValue(Units.LCROSS, "e<sub>2,1</sub>", "e_{2,1}");
            _arrayVariable[284] = new DependentValue(Units.LCROSS, "e<sub>2,2</sub>", "e_{2,2}");
            _arrayVariable[286] = new DependentValue(Units.LCROSS, "e<sub>1,z</sub>", "e_{1,z}");
            _arrayVariable[285] = new DependentValue(Units.LCROSS, "e<sub>1,y</sub>", "e_{1,y}");
            _arrayVariable[287] = new DependentValue(Units.LCROSS, "e<sub>1,1</sub>", "e_{1,1}");
            _arrayVariable[288] = new DependentValue(Units.LCROSS, "e<sub>1,2</sub>", "e_{1,2}");
            _arrayVariable[261] = new DependentValue(Units.COEFF, "r", "r");
            _arrayVariable[266] = new DependentValue(Units.COEFF, "c", "c");
            _arrayVariable[267] = new DependentValue(Units.COEFF, "c<sub>1/r,y</sub>", "c_{1/r,y}");
            _arrayVariable[268] = new DependentValue(Units.COEFF, "c<sub>1/r,z</sub>", "c_{1/r,z}");
            // Slots 262 to 265 and 269 to 272 use LCROSSD_1, and both label forms begin with the
            // plain text 1/r; the slash is literal, not LaTeX fraction markup.
            _arrayVariable[269] = new DependentValue(Units.LCROSSD_1, "1/r<sub>0y</sub>", "1/r_{0y}");
            _arrayVariable[270] = new DependentValue(Units.LCROSSD_1, "1/r<sub>0z</sub>", "1/r_{0z}");
            _arrayVariable[271] = new DependentValue(Units.LCROSSD_1, "1/r<sub>01</sub>", "1/r_{01}");
            _arrayVariable[272] = new DependentValue(Units.LCROSSD_1, "1/r<sub>02</sub>", "1/r_{02}");
            _arrayVariable[262] = new DependentValue(Units.LCROSSD_1, "1/r<sub>y</sub>", "1/r_{y}");
            _arrayVariable[263] = new DependentValue(Units.LCROSSD_1, "1/r<sub>z</sub>", "1/r_{z}");
            _arrayVariable[264] = new DependentValue(Units.LCROSSD_1, "1/r<sub>1</sub>", "1/r_{1}");
            _arrayVariable[265] = new DependentValue(Units.LCROSSD_1, "1/r<sub>2</sub>", "1/r_{2}");
            // Slots 277 to 280 carry M labels with MOMENT. Slot 278 is written again two lines
            // below with identical arguments, which leaves its content the same.
            _arrayVariable[277] = new DependentValue(Units.MOMENT, "M<sub>2,y</sub>", "M_{2,y}");
            _arrayVariable[278] = new DependentValue(Units.MOMENT, "M<sub>2,z</sub>", "M_{2,z}");
            _arrayVariable[279] = new DependentValue(Units.MOMENT, "M<sub>2,1</sub>", "M_{2,1}");
            _arrayVariable[280] = new DependentValue(Units.MOMENT, "M<sub>2,2</sub>", "M_{2,2}");
            _arrayVariable[278] = new DependentValue(Units.MOMENT, "M<sub>2,z</sub>", "M_{2,z}");
            // Slots 289 to 297 use COEFF for Greek-letter and m labels, while slots 273 to 275
            // just below use ANGLERESULT for similar Greek labels.
            _arrayVariable[289] = new DependentValue(Units.COEFF, "&#952;<sub>i</sub>", "\\theta_{i}");
            _arrayVariable[290] = new DependentValue(Units.COEFF, "&#952;<sub>i,y</sub>", "\\theta_{i,y}");
            _arrayVariable[291] = new DependentValue(Units.COEFF, "&#952;<sub>i,z</sub>", "\\theta_{i,z}");
            _arrayVariable[292] = new DependentValue(Units.COEFF, "&#952;<sub>0</sub>", "\\theta_{0}");
            _arrayVariable[293] = new DependentValue(Units.COEFF, "&#945;<sub>h</sub>", "\\alpha_{h}");
            _arrayVariable[294] = new DependentValue(Units.COEFF, "&#945;<sub>m,y</sub>", "\\alpha_{m,y}");
            _arrayVariable[295] = new DependentValue(Units.COEFF, "&#945;<sub>m,z</sub>", "\\alpha_{m,z}");
            _arrayVariable[296] = new DependentValue(Units.COEFF, "m<sub>y</sub>", "m_{y}");
            _arrayVariable[297] = new DependentValue(Units.COEFF, "m<sub>z</sub>", "m_{z}");
            _arrayVariable[273] = new DependentValue(Units.ANGLERESULT, "&#945;<sub>M</sub>", "\\alpha_{M}");
            _arrayVariable[274] = new DependentValue(Units.ANGLERESULT, "&#945;<sub>1</sub>", "\\alpha_{1}");
            _arrayVariable[275] = new DependentValue(Units.ANGLERESULT, "&#945;<sub>M,1</sub>", "\\alpha_{M,1}");
            // Slot 276 goes back to COEFF after the ANGLERESULT run of 273 to 275.
            _arrayVariable[276] = new DependentValue(Units.COEFF, "&#945;<sub>e</sub>", "\\alpha_{e}");
            // Slots 298 to 314 are LCROSS entries built on e; 313 and 314 are written before 304
            // to 312.
            _arrayVariable[298] = new DependentValue(Units.LCROSS, "e<sub>i</sub>", "e_{i}");
            _arrayVariable[299] = new DependentValue(Units.LCROSS, "e<sub>i,res</sub>", "e_{i,res}");
            _arrayVariable[300] = new DependentValue(Units.LCROSS, "e<sub>i,y</sub>", "e_{i,y}");
            _arrayVariable[301] = new DependentValue(Units.LCROSS, "e<sub>i,z</sub>", "e_{i,z}");
            _arrayVariable[302] = new DependentValue(Units.LCROSS, "e<sub>i,1</sub>", "e_{i,1}");
            _arrayVariable[303] = new DependentValue(Units.LCROSS, "e<sub>i,2</sub>", "e_{i,2}");
            _arrayVariable[313] = new DependentValue(Units.LCROSS, "e<sub>y</sub>", "e_{y}");
            _arrayVariable[314] = new DependentValue(Units.LCROSS, "e<sub>z</sub>", "e_{z}");
            _arrayVariable[304] = new DependentValue(Units.LCROSS, "e<sub>0,y</sub>", "e_{0,y}");
            _arrayVariable[305] = new DependentValue(Units.LCROSS, "e<sub>0,z</sub>", "e_{0,z}");
            _arrayVariable[306] = new DependentValue(Units.LCROSS, "e<sub>0,1</sub>", "e_{0,1}");
            _arrayVariable[307] = new DependentValue(Units.LCROSS, "e<sub>0,2</sub>", "e_{0,2}");
            _arrayVariable[308] = new DependentValue(Units.LCROSS, "e<sub>0,lt,y</sub>", "e_{0,lt,y}");
            _arrayVariable[309] = new DependentValue(Units.LCROSS, "e<sub>0,lt,z</sub>", "e_{0,lt,z}");
            _arrayVariable[310] = new DependentValue(Units.LCROSS, "e<sub>0,lt,1</sub>", "e_{0,lt,1}");
            _arrayVariable[311] = new DependentValue(Units.LCROSS, "e<sub>0,lt,2</sub>", "e_{0,lt,2}");
            _arrayVariable[312] = new DependentValue(Units.LCROSS, "e<sub>0,min</sub>", "e_{0,min}");
            // Slots 315 to 326 mix LCROSS, LSMALL and COEFF with one LSTRUCT entry: h appears with
            // LCROSS at 323 and with LSTRUCT at 326, and LSTRUCT again at 768.
            _arrayVariable[315] = new DependentValue(Units.LCROSS, "h<sub>eq</sub>", "h_{eq}");
            _arrayVariable[316] = new DependentValue(Units.LCROSS, "b<sub>eq</sub>", "b_{eq}");
            _arrayVariable[317] = new DependentValue(Units.COEFF, "C", "C");
            _arrayVariable[318] = new DependentValue(Units.LSMALL, "d<sub>y</sub>", "d_{y}");
            _arrayVariable[319] = new DependentValue(Units.LSMALL, "d<sub>z</sub>", "d_{z}");
            // These prime labels wrap the whole LaTeX form in braces, as slots 440 and 443 also
            // do, while the HTML form writes the apostrophe as plain text.
            _arrayVariable[320] = new DependentValue(Units.LSMALL, "d'<sub>y</sub>", "{d'_{y}}");
            _arrayVariable[321] = new DependentValue(Units.LSMALL, "d'<sub>z</sub>", "{d'_{z}}");
            _arrayVariable[322] = new DependentValue(Units.LCROSS, "b", "b");
            _arrayVariable[323] = new DependentValue(Units.LCROSS, "h", "h");
            _arrayVariable[324] = new DependentValue(Units.LCROSS, "h<sub>y</sub>", "h_{y}");
            _arrayVariable[325] = new DependentValue(Units.LCROSS, "h<sub>z</sub>", "h_{z}");
            _arrayVariable[326] = new DependentValue(Units.LSTRUCT, "h", "h");
            _arrayVariable[327] = new DependentValue(Units.COEFF, "&#950;<sub>t</sub>", "\\zeta");
            _arrayVariable[328] = new DependentValue(Units.COEFF, "&#950;<sub>t</sub>", "\\zeta_{1}");
            _arrayVariable[329] = new DependentValue(Units.RLSMALL, "&#981;", "\\phi_s");
            _arrayVariable[330] = new DependentValue(Units.TLSMALL, "&#981;", "\\phi_p");
            _arrayVariable[737] = new DependentValue(Units.TLSMALL, "d<sub>b</sub>", "\\D_p");
            _arrayVariable[331] = new DependentValue(Units.RLSMALL, "&#981;", "\\phi_{eff}");
            // Slot 333 is written before 332. It uses LCROSS2, a member distinct from the LCROSSD2
            // used by the area labels in slots 0 and 1.
            _arrayVariable[333] = new DependentValue(Units.LCROSS2, "A<sub>c,eff</sub>", "A_{c,eff}");
            _arrayVariable[332] = new DependentValue(Units.LCROSS, "h<sub>c,eff</sub>", "h_{c,eff}");
            _arrayVariable[334] = new DependentValue(Units.COEFF, "&rho;<sub>p,eff</sub>", "\\rho_{p,eff}");
            // Slots 335 to 337 use EMOD with E labels. Slot 666 later repeats slot 335's unit and
            // labels and adds an explanation key.
            _arrayVariable[335] = new DependentValue(Units.EMOD, "E<sub>s</sub>", "E_{s}");
            _arrayVariable[336] = new DependentValue(Units.EMOD, "E<sub>c</sub>", "E_{c}");
            _arrayVariable[337] = new DependentValue(Units.EMOD, "E<sub>p</sub>", "E_{p}");
            // Slots 338 to 344 are numbered coefficients with COEFF; 339 and 340 share the
            // subscript 1 and differ only in letter case.
            _arrayVariable[338] = new DependentValue(Units.COEFF, "k<sub>t</sub>", "k_{t}");
            _arrayVariable[339] = new DependentValue(Units.COEFF, "k<sub>1</sub>", "k_{1}");
            _arrayVariable[340] = new DependentValue(Units.COEFF, "K<sub>1</sub>", "K_{1}");
            _arrayVariable[341] = new DependentValue(Units.COEFF, "k<sub>2</sub>", "k_{2}");
            _arrayVariable[342] = new DependentValue(Units.COEFF, "k<sub>3</sub>", "k_{3}");
            _arrayVariable[343] = new DependentValue(Units.COEFF, "k<sub>4</sub>", "k_{4}");
            _arrayVariable[344] = new DependentValue(Units.COEFF, "k<sub>5</sub>", "k_{5}");
            // Slots 345 and 346 use LSMALL, and slot 724 later repeats slot 346's unit and labels
            // as its own entry.
            _arrayVariable[345] = new DependentValue(Units.LSMALL, "c", "c");
            _arrayVariable[346] = new DependentValue(Units.LSMALL, "c<sub>nom</sub>", "c_{nom}");
            _arrayVariable[347] = new DependentValue(Units.STRESS, "f<sub>ct,eff</sub>", "f_{ct,eff}");
            _arrayVariable[348] = new DependentValue(Units.STRAIN, "&#949;<sub>1</sub>", "\\varepsilon_{1}");
            _arrayVariable[349] = new DependentValue(Units.STRAIN, "&#949;<sub>2</sub>", "\\varepsilon_{2}");
            _arrayVariable[351] = new DependentValue(Units.LSMALL, "s<sub>r,max/sub>", "s_{r,max}");
            _arrayVariable[352] = new DependentValue(Units.LSMALL, "s<sub>r,max lim/sub>", "s_{r,max lim}");
            _arrayVariable[350] = new DependentValue(Units.COEFF, "&#946;", "\\beta");
            _arrayVariable[353] = new DependentValue(Units.STRAIN, "&#949;<sub>sm</sub>-&#949;<sub>cm</sub>", "\\varepsilon_{sm}-\\varepsilon_{cm}");
            // Slots 360 to 370 use LCRACK and are written 360, then 367 to 370, then 361 to 366;
            // each is written once.
            _arrayVariable[360] = new DependentValue(Units.LCRACK, "w<sub>k</sub>", "w_{k}");
            _arrayVariable[367] = new DependentValue(Units.LCRACK, "w<sub>max</sub>", "w_{max}");
            _arrayVariable[368] = new DependentValue(Units.LCRACK, "w<sub>lim,cal</sub>", "w_{lim,cal}");
            _arrayVariable[369] = new DependentValue(Units.LCRACK, "w<sub>lim,cal 9.1</sub>", "w_{lim,cal 9.1}");
            _arrayVariable[370] = new DependentValue(Units.LCRACK, "w<sub>lim 9.2</sub>", "w_{lim 9.2}");
            _arrayVariable[361] = new DependentValue(Units.LCRACK, "w<sub>k,cal</sub>", "w_{k,cal}");
            // The HTML form puts a sup tag straight after a sub tag and then another sub, while
            // the LaTeX form lists all subscript parts in one group and the superscript group
            // after it.
            _arrayVariable[362] = new DependentValue(Units.LCRACK, "w<sub>k,cal</sub><sup>st</sup><sub>tot</sub>", "w_{k, cal, tot}^{st}");
            _arrayVariable[363] = new DependentValue(Units.LCRACK, "w<sub>k,cal</sub><sup>st</sup><sub>lt</sub>", "w_{k, cal, lt}^{st}");
            _arrayVariable[364] = new DependentValue(Units.LCRACK, "w<sub>k,cal</sub><sup>st</sup><sub>st</sub>", "w_{k, cal, st}^{st}");
            _arrayVariable[365] = new DependentValue(Units.LCRACK, "w<sub>k,cal</sub><sup>lt</sup><sub>lt</sub>", "w_{k, cal, lt}^{lt}");
            _arrayVariable[366] = new DependentValue(Units.LCRACK, "w<sub>k,cal</sub><sup>st+lt</sup><sub>tot</sub>", "w_{k, cal, tot}^{st+lt}");
            // Slots 354 to 359 are written in the order 356, 357, 358, 359, 354, 355, each once.
            _arrayVariable[356] = new DependentValue(Units.LSMALL, "s<sub>r,m,cal/sub>", "s_{r,m,cal}");
            _arrayVariable[357] = new DependentValue(Units.LSMALL, "s<sub>r,m,cal,max/sub>", "s_{r,m,cal,max}");
            _arrayVariable[358] = new DependentValue(Units.COEFF, "k<sub>w/sub>", "k_{w}");
            _arrayVariable[359] = new DependentValue(Units.COEFF, "k<sub>1/r/sub>", "k_{1/r}");
            _arrayVariable[354] = new DependentValue(Units.COEFF, "k<sub>fl/sub>", "k_{fl}");
            _arrayVariable[355] = new DependentValue(Units.COEFF, "k<sub>b/sub>", "k_{b}");
            _arrayVariable[371] = new DependentValue(Units.COEFF, "k<sub>x</sub>", "k_{x}");
            // Slots 372 to 375 use RSTRESS, 376 and 377 use LSMALL, and slot 378 switches to
            // STRESS.
            _arrayVariable[372] = new DependentValue(Units.RSTRESS, "&#963;<sub>s</sub>", "\\sigma_{s}");
            _arrayVariable[373] = new DependentValue(Units.RSTRESS, "&#963;<sub>t</sub>", "\\sigma_{t}");
            _arrayVariable[374] = new DependentValue(Units.RSTRESS, "&#963;<sub>sw,V</sub>", "\\sigma_{sw,V}");
            _arrayVariable[375] = new DependentValue(Units.RSTRESS, "&#963;<sub>sw,T</sub>", "\\sigma_{sw,T}");
            _arrayVariable[376] = new DependentValue(Units.LSMALL, "d<sub>c</sub>", "d_{c}");
            _arrayVariable[377] = new DependentValue(Units.LSMALL, "d<sub>c,lim</sub>", "d_{c,lim}");
            _arrayVariable[378] = new DependentValue(Units.STRESS, "&#963;<sub>c</sub>", "\\sigma_{c}");
            // Slots 379 to 393 are written in index order. The MOMENT labels here use a character
            // reference in HTML but a plain capital T in LaTeX.
            _arrayVariable[379] = new DependentValue(Units.MOMENT, "&#932;<sub>Ed</sub>", "T_{Ed}");
            // Slot 380 uses the four-argument form with a translation key; the other entries of
            // this run do not carry one.
            _arrayVariable[380] = new DependentValue(Units.LCROSSD, "&#916;<sub>d</sub>", "\\Delta_{d}", new VALTETIAStringTranslate("GUI_ExplanationTorsionDistance"));
            _arrayVariable[381] = new DependentValue(Units.MOMENT, "&#932;<sub>Rd,c</sub>", "T_{Rd,c}");
            _arrayVariable[382] = new DependentValue(Units.LCROSSD2, "A<sub>k</sub>", "A_{k}");
            _arrayVariable[383] = new DependentValue(Units.LCROSS, "t<sub>ef,i</sub>", "t_{ef,i}");
            _arrayVariable[384] = new DependentValue(Units.MOMENT, "&#932;<sub>Rd,s,l</sub>", "T_{Rd,s,l}");
            _arrayVariable[385] = new DependentValue(Units.MOMENT, "&#932;<sub>Rd,s</sub>", "T_{Rd,s}");
            _arrayVariable[386] = new DependentValue(Units.AREINF, "A<sub>sl</sub>", "A_{sl}");
            _arrayVariable[387] = new DependentValue(Units.AREINF, "A<sub>sl,t/sub>", "A_{sl,t}");
            _arrayVariable[388] = new DependentValue(Units.AREINF, "A<sub>st</sub>", "A_{st}");
            _arrayVariable[389] = new DependentValue(Units.LCROSS, "u<sub>k</sub>", "u_{k}");
            _arrayVariable[390] = new DependentValue(Units.LCROSS, "u<sub>k</sub>", "u");
            _arrayVariable[391] = new DependentValue(Units.MOMENT, "&#932;<sub>Rd,s,w</sub>", "T_{Rd,s,w}");
            _arrayVariable[392] = new DependentValue(Units.MOMENT, "&#932;<sub>Rd,max</sub>", "T_{Rd,max}");
            _arrayVariable[393] = new DependentValue(Units.MOMENT, "&#932;<sub>Rd</sub>", "T_{Rd}");
            _arrayVariable[394] = new DependentValue(Units.STRESS, "&#931;", "\\Sigma");
            _arrayVariable[395] = new DependentValue(Units.COEFF, "&#957;", "\\nu");
            _arrayVariable[396] = new DependentValue(Units.STRAIN, "&#949;<sub>x</sub>", "\\varepsilon_{x}");
            // Slots 462 and 463 add explanation keys, and slot 781 is written between them and
            // 423, far above its neighbours in number.
            _arrayVariable[462] = new DependentValue(Units.RSTRESS, "&#963;<sub>s/t</sub>", "\\sigma_{s/t}", new VALTETIAStringTranslate("GUI_ExplanationTorsionStress"));
            _arrayVariable[463] = new DependentValue(Units.LCROSS, "d<sub>c</sub>/d<sub>c,lim</sub>", "d_{c}/d_{c,lim}", new VALTETIAStringTranslate("GUI_ExplanationDecompression"));
            _arrayVariable[781] = new DependentValue(Units.COEFF, "N/A", "N/A", new VALTETIAStringTranslate("GUI_NotApplicable"));
            // Slots 423 to 438 follow in index order with a mix of STRESS, TSTRESS and RSTRESS;
            // 427 and 430 add explanation keys, as does 778.
            _arrayVariable[423] = new DependentValue(Units.STRESS, "&#963;<sub>c,lim</sub>", "\\sigma_{c,lim}");
            _arrayVariable[424] = new DependentValue(Units.TSTRESS, "&#963;<sub>p,lim</sub>", "\\sigma_{p,lim}");
            _arrayVariable[425] = new DependentValue(Units.TSTRESS, "&#963;<sub>p,char,lim</sub>", "\\sigma_{p,char,lim}");
            _arrayVariable[426] = new DependentValue(Units.RSTRESS, "&#963;<sub>s,lim</sub>", "\\sigma_{s,lim}");
            _arrayVariable[427] = new DependentValue(Units.TSTRESS, "&#963;<sub>p,pa</sub>", "\\sigma_{p,pa}", new VALTETIAStringTranslate("GUI_DOC_EXP_Sigma_p_pa"));
            // Slot 778 has the same unit and labels as slot 427 but a different explanation key,
            // so the two stay distinct entries.
            _arrayVariable[778] = new DependentValue(Units.TSTRESS, "&#963;<sub>p,pa</sub>", "\\sigma_{p,pa}", new VALTETIAStringTranslate("GUI_DOC_EXP_Sigma_p_pa_EC23"));
            _arrayVariable[428] = new DependentValue(Units.TSTRESS, "f<sub>p,pa,lim</sub>", "f_{p,pa,lim}");
            _arrayVariable[429] = new DependentValue(Units.TSTRESS, "&#963;<sub>p,max</sub>", "\\sigma_{p,max}");
            _arrayVariable[430] = new DependentValue(Units.TSTRESS, "&#963;<sub>p,aa</sub>", "\\sigma_{p,aa}", new VALTETIAStringTranslate("GUI_DOC_EXP_Sigma_p_aa_EC23"));
            _arrayVariable[431] = new DependentValue(Units.TSTRESS, "f<sub>p,aa,lim</sub>", "f_{p,aa,lim}");
            _arrayVariable[432] = new DependentValue(Units.TSTRESS, "f<sub>p,pt,lim</sub>", "f_{p,pt,lim}");
            _arrayVariable[433] = new DependentValue(Units.TSTRESS, "f<sub>p,al,lim</sub>", "f_{p,al,lim}");
            _arrayVariable[434] = new DependentValue(Units.STRESS, "f<sub>c,perm,lim</sub>", "f_{c,perm,lim}");
            _arrayVariable[435] = new DependentValue(Units.STRESS, "f<sub>c,tot,lim</sub>", "f_{c,tot,lim}");
            _arrayVariable[436] = new DependentValue(Units.STRESS, "f<sub>c,lim</sub>", "f_{c,lim}");
            _arrayVariable[437] = new DependentValue(Units.TSTRESS, "&#963;<sub>p,m0</sub>", "\\sigma_{p,m0}");
            _arrayVariable[438] = new DependentValue(Units.STRESS, "&#963;<sub>c,qp,lim</sub>", "\\sigma_{c,qp,lim}");
            // Slots 621 to 635 repeat labels found elsewhere, sometimes with another unit: 622 and
            // 623 use LSMALL for subscripted k labels that slots 341 and 342 carry with COEFF.
            _arrayVariable[621] = new DependentValue(Units.COEFF, "k<sub>1</sub>", "k_{1}");
            _arrayVariable[622] = new DependentValue(Units.LSMALL, "k<sub>2</sub>", "k_{2}");
            _arrayVariable[623] = new DependentValue(Units.LSMALL, "k<sub>3</sub>", "k_{3}");
            _arrayVariable[627] = new DependentValue(Units.LSMALL, "d<sub>g</sub>", "d_{g}");
            _arrayVariable[628] = new DependentValue(Units.LSMALL, "D<sub>upper</sub>", "D_{upper}");
            _arrayVariable[629] = new DependentValue(Units.ANGLERESULT, "&#945;", "\\alpha");
            _arrayVariable[630] = new DependentValue(Units.LSMALL, "s<sub>l</sub>", "s_{l}");
            _arrayVariable[631] = new DependentValue(Units.LSMALL, "s<sub>cl</sub>", "s_{cl}");
            _arrayVariable[632] = new DependentValue(Units.LSMALL, "s<sub>l,max</sub>", "s_{l,max}");
            _arrayVariable[633] = new DependentValue(Units.RLSMALL, "&#981;<sub>min</sub>", "\\phi_{min}");
            _arrayVariable[634] = new DependentValue(Units.RLSMALL, "&#981;<sub>l,max</sub>", "\\phi_{l,max}");
            _arrayVariable[635] = new DependentValue(Units.COEFF, "k", "k");
            // Slots 624 to 626 are written after 635; 624 and 625 reuse the translation keys of
            // slots 25 and 26 under COEFF.
            _arrayVariable[624] = new DependentValue(Units.COEFF, new VALTETIAStringTranslate("GUI_Value"), new VALTETIAStringTranslate("GUI_Value"));
            _arrayVariable[625] = new DependentValue(Units.COEFF, new VALTETIAStringTranslate("GUI_Limit"), new VALTETIAStringTranslate("GUI_Limit"));
            _arrayVariable[626] = new DependentValue(Units.LCROSS, "b<sub>css</sub>", "b_{css}");
            _arrayVariable[639] = new DependentValue(Units.COEFF, "k<sub>c</sub>", "k_{c}");
            _arrayVariable[640] = new DependentValue(Units.COEFF, "k", "k");
            _arrayVariable[641] = new DependentValue(Units.LCROSSD2, "A<sub>ct</sub>", "A_{ct}");
            // Slots 642 to 646 label sums: HTML writes a Greek character reference followed by
            // parenthesised text, and LaTeX a backslash command followed by the same parentheses.
            _arrayVariable[642] = new DependentValue(Units.FORCE, "&#931;(A<sub>s</sub>&#963;<sub>s</sub>)", "\\Sigma(A_{s}\\sigma_{s})");
            _arrayVariable[643] = new DependentValue(Units.FORCE, "&#931;(A<sub>s,min</sub>&#963;<sub>s</sub>)", "\\Sigma(A_{s,min}\\sigma_{s})");
            _arrayVariable[644] = new DependentValue(Units.FORCE, "&#931;(A<sub>s,min</sub>&#963;<sub>s(2)</sub>)", "\\Sigma(A_{s,min}\\sigma_{s(2)})");
            _arrayVariable[645] = new DependentValue(Units.FORCE, "&#931;(A<sub>s,min</sub>&#963;<sub>s(106)</sub>)", "\\Sigma(A_{s,min}\\sigma_{s(106)})");
            _arrayVariable[646] = new DependentValue(Units.FORCE, "&#931;(&#950;<sub>1</sub>A'<sub>p</sub>&#963;<sub>p</sub>)", "\\Sigma(\\zeta_{1} A'_{p}\\sigma_{p})");
            _arrayVariable[647] = new DependentValue(Units.AREINF, "A<sub>s,min(106)</sub>", "A_{s,min(106)}");
            _arrayVariable[648] = new DependentValue(Units.AREINF, "A<sub>s,min(2)</sub>", "A_{s,min(2)}");
            _arrayVariable[649] = new DependentValue(Units.COEFF, "r(f<sub>cm(2)</sub>/f<sub>cm(28)</sub>)", "r(f_{cm(2)}/f_{cm(28)})");
            _arrayVariable[655] = new DependentValue(Units.AREINF, "A<sub>sd,cM</sub>", "A_{sd,cM}");
            _arrayVariable[656] = new DependentValue(Units.AREINF, "A<sub>sd,cN</sub>", "A_{sd,cN}");
            _arrayVariable[657] = new DependentValue(Units.AREINF, "A<sub>sd</sub>", "A_{sd}");
            _arrayVariable[696] = new DependentValue(Units.FORCE, "P<sub>max</sub>", "P_{max}");
            // Slot 2 was written near the top of this method with these same three arguments, so
            // this later write replaces that object with an equal one.
            _arrayVariable[2] = new DependentValue(Units.ASTRAND, "A<sub>p</sub>", "A_{p}");
            _arrayVariable[454] = new DependentValue(Units.AREINF, "A<sub>g</sub>", "A_{g}");
            _arrayVariable[455] = new DependentValue(Units.AREINF, "A<sub>ps</sub>", "A_{ps}");
            _arrayVariable[448] = new DependentValue(Units.RSTRESS, "f<sub>y</sub>", "f_{y}");
            _arrayVariable[445] = new DependentValue(Units.TSTRESS, "f<sub>pu</sub>", "f_{pu}");
            _arrayVariable[446] = new DependentValue(Units.TSTRESS, "f<sub>pe</sub>", "f_{pe}");
            _arrayVariable[447] = new DependentValue(Units.TSTRESS, "f<sub>py</sub>", "f_{py}");
            _arrayVariable[760] = new DependentValue(Units.TSTRESS, "f<sub>ps</sub>", "f_{ps}");
            // Slot 440 receives the same three arguments here as earlier, so the entry keeps the
            // same unit and labels after this write.
            _arrayVariable[440] = new DependentValue(Units.STRESS, "f<sub>c</sub><sup>'</sup>", "{f'_{c}}");
            _arrayVariable[451] = new DependentValue(Units.STRAIN, "&#949;<sub>cl</sub>", "\\varepsilon_{cl}");
            _arrayVariable[452] = new DependentValue(Units.STRAIN, "&#949;<sub>tl</sub>", "\\varepsilon_{tl}");
            _arrayVariable[453] = new DependentValue(Units.STRAIN, "&#949;<sub>pu</sub>", "\\varepsilon_{pu}");
            _arrayVariable[456] = new DependentValue(Units.COEFF, "", "");
            _arrayVariable[459] = new DependentValue(Units.LCROSS, "Kl<sub>u</sub>", "Kl_{u,y}");
            _arrayVariable[460] = new DependentValue(Units.LCROSS, "Kl<sub>u</sub>", "Kl_{u,z}");
            _arrayVariable[511] = new DependentValue(Units.LCROSS, "r<sub>y</sub>", "r_{y}");
            _arrayVariable[512] = new DependentValue(Units.LCROSS, "r<sub>y</sub>", "r_{z}");
            // Slots 457 and 458 use FORCE for labels made of two subscripted symbols written side
            // by side in both forms.
            _arrayVariable[457] = new DependentValue(Units.FORCE, "A<sub>ps</sub>f<sub>pu</sub>", "A_{ps}f_{pu}");
            _arrayVariable[458] = new DependentValue(Units.FORCE, "A<sub>ps</sub>f<sub>pe</sub>", "A_{ps}f_{pe}");
            _arrayVariable[461] = new DependentValue(Units.COEFF, "&#955;", "\\lambda");
            // Slots 468 to 474 reuse M and N labels under MOMENT and FORCE; 468 and 469 repeat the
            // units and labels of slots 126 and 127.
            _arrayVariable[468] = new DependentValue(Units.MOMENT, "M<sub>1</sub>", "M_{1}");
            _arrayVariable[469] = new DependentValue(Units.MOMENT, "M<sub>2</sub>", "M_{2}");
            _arrayVariable[470] = new DependentValue(Units.MOMENT, "M<sub>y</sub>", "M_{y}");
            _arrayVariable[471] = new DependentValue(Units.MOMENT, "M<sub>z</sub>", "M_{z}");
            _arrayVariable[472] = new DependentValue(Units.MOMENT, "M<sub>p,y</sub>", "M_{p,y}");
            _arrayVariable[473] = new DependentValue(Units.MOMENT, "M<sub>p,z</sub>", "M_{p,z}");
            _arrayVariable[474] = new DependentValue(Units.FORCE, "N<sub>p</sub>", "N_{p}");
            // Slots 503 to 510 are written 503, 505, 504, 506, 509, 510, 507, 508, each once, with
            // MOMENT throughout.
            _arrayVariable[503] = new DependentValue(Units.MOMENT, "M<sub>1b,y</sub>", "M_{1b,y}");
            _arrayVariable[505] = new DependentValue(Units.MOMENT, "M<sub>1b,z</sub>", "M_{1b,z}");
            _arrayVariable[504] = new DependentValue(Units.MOMENT, "M<sub>2b,y</sub>", "M_{2b,y}");
            _arrayVariable[506] = new DependentValue(Units.MOMENT, "M<sub>2b,z</sub>", "M_{2b,z}");
            _arrayVariable[509] = new DependentValue(Units.MOMENT, "M<sub>2s,y</sub>", "M_{2s,y}");
            _arrayVariable[510] = new DependentValue(Units.MOMENT, "M<sub>2s,z</sub>", "M_{2s,z}");
            _arrayVariable[507] = new DependentValue(Units.MOMENT, "M<sub>c,y</sub>", "M_{c,y}");
            _arrayVariable[508] = new DependentValue(Units.MOMENT, "M<sub>c,z</sub>", "M_{c,z}");
            _arrayVariable[488] = new DependentValue(Units.COEFF, "&#946;<sub>d,y</sub>", "\\beta_{d,y}");
            _arrayVariable[489] = new DependentValue(Units.COEFF, "&#946;<sub>d,z</sub>", "\\beta_{d,z}");
            _arrayVariable[464] = new DependentValue(Units.LCROSS4, "I<sub>g,y</sub>", "I_{g,y}");
            _arrayVariable[465] = new DependentValue(Units.LCROSS4, "I<sub>g,z</sub>", "I_{g,z}");
            _arrayVariable[466] = new DependentValue(Units.LCROSS4, "I<sub>s,y</sub>", "I_{s,y}");
            _arrayVariable[467] = new DependentValue(Units.LCROSS4, "I<sub>s,z</sub>", "I_{s,z}");
            _arrayVariable[475] = new DependentValue(Units.AXIAL_STIFFNESS, "EA", "EA");
            _arrayVariable[476] = new DependentValue(Units.BENDING_STIFFNESS, "EI<sub>y</sub>", "EI_{y}");
            _arrayVariable[477] = new DependentValue(Units.BENDING_STIFFNESS, "EI<sub>z</sub>", "EI_{z}");
            _arrayVariable[478] = new DependentValue(Units.AXIAL_STIFFNESS, "EA<sub>I</sub>", "EA_{I}");
            _arrayVariable[479] = new DependentValue(Units.BENDING_STIFFNESS, "EI<sub>y,I</sub>", "EI_{y,I}");
            _arrayVariable[480] = new DependentValue(Units.BENDING_STIFFNESS, "EI<sub>z,I</sub>", "EI_{z,I}");
            _arrayVariable[481] = new DependentValue(Units.AXIAL_STIFFNESS, "EA<sub>II</sub>", "EA_{II}");
            _arrayVariable[482] = new DependentValue(Units.BENDING_STIFFNESS, "EI<sub>y,II</sub>", "EI_{y,II}");
            _arrayVariable[483] = new DependentValue(Units.BENDING_STIFFNESS, "EI<sub>z,II</sub>", "EI_{z,II}");
            // Slots 484 to 487 write Greek letters as literal Unicode characters in HTML, as slot
            // 37 does, rather than as numeric character references.
            _arrayVariable[484] = new DependentValue(Units.COEFF, "ζ", "\\zeta");
            _arrayVariable[485] = new DependentValue(Units.COEFF, "β<sub>t</sub>", "\\beta_{t}");
            _arrayVariable[486] = new DependentValue(Units.RSTRESS, "σ<sub>s</sub>", "\\sigma_{s}");
            _arrayVariable[487] = new DependentValue(Units.RSTRESS, "σ<sub>sr</sub>", "\\sigma_{sr}");
            _arrayVariable[490] = new DependentValue(Units.FORCE, "P<sub>e,y</sub>", "P_{e,y}");
            _arrayVariable[491] = new DependentValue(Units.FORCE, "P<sub>e,z</sub>", "P_{e,z}");
            _arrayVariable[492] = new DependentValue(Units.FORCE, "P<sub>u</sub>", "P_{u}");
            _arrayVariable[493] = new DependentValue(Units.COEFF, "C<sub>m,y</sub>", "C_{m,y}");
            _arrayVariable[494] = new DependentValue(Units.COEFF, "C<sub>m,z</sub>", "C_{m,z}");
            _arrayVariable[495] = new DependentValue(Units.COEFF, "c<sub>m,y</sub>", "c_{m,y}");
            _arrayVariable[496] = new DependentValue(Units.COEFF, "c<sub>m,z</sub>", "c_{m,z}");
            _arrayVariable[497] = new DependentValue(Units.COEFF, "c<sub>m,qp,y</sub>", "c_{m,qp,y}");
            _arrayVariable[498] = new DependentValue(Units.COEFF, "c<sub>m,qp,z</sub>", "c_{m,qp,z}");
            _arrayVariable[499] = new DependentValue(Units.COEFF, "&#948;<sub>b,y</sub>", "\\delta_{b,y}");
            _arrayVariable[500] = new DependentValue(Units.COEFF, "&#948;<sub>b,z</sub>", "\\delta_{b,z}");
            _arrayVariable[501] = new DependentValue(Units.COEFF, "&#948;<sub>s,y</sub>", "\\delta_{s,y}");
            _arrayVariable[502] = new DependentValue(Units.COEFF, "&#948;<sub>s,z</sub>", "\\delta_{s,z}");
            // Slot 513 is the only entry in this method that uses GAMMA.
            _arrayVariable[513] = new DependentValue(Units.GAMMA, "w<sub>c</sub>", "w_{c}");
            // Slots 719 to 730 use LSMALL for every entry except 729, which uses COEFF.
            _arrayVariable[719] = new DependentValue(Units.LSMALL, "&#916;c<sub>dur,&#947;</sub>", "\\Delta c_{dur,\\gamma}");
            _arrayVariable[720] = new DependentValue(Units.LSMALL, "&#916;c<sub>dur,st</sub>", "\\Delta c_{dur,st}");
            _arrayVariable[721] = new DependentValue(Units.LSMALL, "&#916;c<sub>dur,add</sub>", "\\Delta c_{dur,add}");
            _arrayVariable[722] = new DependentValue(Units.LSMALL, "&#916;c<sub>dev</sub>", "\\Delta c_{dev}");
            _arrayVariable[723] = new DependentValue(Units.LSMALL, "c<sub>min</sub>", "c_{min}");
            _arrayVariable[724] = new DependentValue(Units.LSMALL, "c<sub>nom</sub>", "c_{nom}");
            _arrayVariable[725] = new DependentValue(Units.LSMALL, "c<sub>min,b</sub>", "c_{min,b}");
            _arrayVariable[726] = new DependentValue(Units.LSMALL, "c<sub>min,dur</sub>", "c_{min,dur}");
            _arrayVariable[727] = new DependentValue(Units.LSMALL, "c<sub>act</sub>", "c_{act}");
            _arrayVariable[728] = new DependentValue(Units.LSMALL, "c<sub>calc</sub>", "c_{calc}");
            _arrayVariable[729] = new DependentValue(Units.COEFF, "k<sub>surf</sub>", "k_{surf}");
            _arrayVariable[730] = new DependentValue(Units.LSMALL, "k", "k");
            // Slot 540 is written before 524 to 538. Within 524 to 538 every entry uses STRAIN
            // except 524, which takes COEFF.
            _arrayVariable[540] = new DependentValue(Units.COEFF, "&#966;", "\\phi");
            _arrayVariable[524] = new DependentValue(Units.COEFF, "&#949;<sub>ud</sub>/&#949;<sub>uk</sub>", "\\varepsilon_{ud}/\\varepsilon_{uk}");
            _arrayVariable[525] = new DependentValue(Units.STRAIN, "&#949;<sub>c2</sub>", "\\varepsilon_{c2}");
            _arrayVariable[526] = new DependentValue(Units.STRAIN, "&#949;<sub>cu2</sub>", "\\varepsilon_{cu2}");
            _arrayVariable[527] = new DependentValue(Units.STRAIN, "&#949;<sub>cu</sub>", "\\varepsilon_{cu}");
            _arrayVariable[528] = new DependentValue(Units.STRAIN, "&#949;<sub>c3</sub>", "\\varepsilon_{c3}");
            _arrayVariable[529] = new DependentValue(Units.STRAIN, "&#949;<sub>cu3</sub>", "\\varepsilon_{cu3}");
            // Slots 530, 531 and 538 carry ratio labels written with a plain slash, yet keep
            // STRAIN as their unit.
            _arrayVariable[530] = new DependentValue(Units.STRAIN, "f<sub>pd</sub>/E<sub>p</sub>", "f_{pd}/E_{p}");
            _arrayVariable[531] = new DependentValue(Units.STRAIN, "f<sub>yd</sub>/E<sub>s</sub>", "f_{yd}/E_{s}");
            _arrayVariable[532] = new DependentValue(Units.STRAIN, "&#949;<sub>ud</sub>", "\\varepsilon_{ud}");
            _arrayVariable[533] = new DependentValue(Units.STRAIN, "&#949;<sub>uk</sub>", "\\varepsilon_{uk}");
            _arrayVariable[534] = new DependentValue(Units.STRAIN, "&#949;<sub>yd</sub>", "\\varepsilon_{yd}");
            _arrayVariable[535] = new DependentValue(Units.STRAIN, "&#949;<sub>py</sub>", "\\varepsilon_{py}");
            _arrayVariable[536] = new DependentValue(Units.STRAIN, "&#949;<sub>pu</sub>", "\\varepsilon_{pu}");
            _arrayVariable[537] = new DependentValue(Units.STRAIN, "&#949;<sub>lc</sub>", "\\varepsilon_{cl}");
            _arrayVariable[538] = new DependentValue(Units.STRAIN, "f<sub>p,01k</sub>/f<sub>pk</sub>", "f_{p,01k}/f_{pk}");
            // Slots 515 to 517 use LCROSS with d labels, written in index order.
            _arrayVariable[515] = new DependentValue(Units.LCROSS, "d<sub>def</sub>", "d_{def}");
            _arrayVariable[516] = new DependentValue(Units.LCROSS, "d<sub>max</sub>", "d_{max}");
            _arrayVariable[517] = new DependentValue(Units.LCROSS, "d<sub>min</sub>", "d_{min}");
            _arrayVariable[514] = new DependentValue(Units.COEFF, string.Empty, string.Empty, new VALTETIAStringTranslate("GUI_DIVISION_INTERACTION_DIAGRAM"));
            // Slots 518 to 523 and 539 use COEFF. Slots 520 and 521 are each written twice in the
            // next lines, and for each the later statement decides the entry left in the slot.
            _arrayVariable[522] = new DependentValue(Units.COEFF, "&#945;<sub>cc</sub>", "\\alpha_{cc}");
            _arrayVariable[523] = new DependentValue(Units.COEFF, "&#945;<sub>ct</sub>", "\\alpha_{ct}");
            _arrayVariable[518] = new DependentValue(Units.COEFF, "&#947;<sub>c</sub>", "\\gamma_{c}");
            _arrayVariable[519] = new DependentValue(Units.COEFF, "&#947;<sub>c</sub>", "\\gamma_{c}");
            _arrayVariable[520] = new DependentValue(Units.COEFF, "&#947;<sub>s</sub>", "\\gamma_{s}");
            _arrayVariable[521] = new DependentValue(Units.COEFF, "&#947;<sub>s</sub>", "\\gamma_{s}");
            _arrayVariable[521] = new DependentValue(Units.COEFF, "&#947;<sub>sp</sub>", "\\gamma_{sp}");
            _arrayVariable[520] = new DependentValue(Units.COEFF, "&#947;<sub>sp</sub>", "\\gamma_{sp}");
            _arrayVariable[539] = new DependentValue(Units.COEFF, "&#947;<sub>cE</sub>", "\\gamma_{cE}");
            // Slot 542 is written before 541, and it reuses the labels of slot 94 with COEFF where
            // 94 uses ANGLERESULT.
            _arrayVariable[542] = new DependentValue(Units.COEFF, "&#952;<sub>min</sub>", "\\theta_{min}");
            _arrayVariable[541] = new DependentValue(Units.COEFF, "&#952;<sub>max</sub>", "\\theta_{max}");
            // Slots 543 to 550 number coefficients 1 to 8 with COEFF, and slots 553 to 555 restart
            // at 1 with the same unit and labels, as separate entries.
            _arrayVariable[543] = new DependentValue(Units.COEFF, "k<sub>1</sub>", "k_{1}");
            _arrayVariable[544] = new DependentValue(Units.COEFF, "k<sub>2</sub>", "k_{2}");
            _arrayVariable[545] = new DependentValue(Units.COEFF, "k<sub>3</sub>", "k_{3}");
            _arrayVariable[546] = new DependentValue(Units.COEFF, "k<sub>4</sub>", "k_{4}");
            _arrayVariable[547] = new DependentValue(Units.COEFF, "k<sub>5</sub>", "k_{5}");
            _arrayVariable[548] = new DependentValue(Units.COEFF, "k<sub>6</sub>", "k_{6}");
            _arrayVariable[549] = new DependentValue(Units.COEFF, "k<sub>7</sub>", "k_{7}");
            _arrayVariable[550] = new DependentValue(Units.COEFF, "k<sub>8</sub>", "k_{8}");
            _arrayVariable[551] = new DependentValue(Units.COEFF, "&#981;<sub>w</sub>", "\\phi_{w}");
            _arrayVariable[552] = new DependentValue(Units.COEFF, "&#955;<sub>w</sub>", "\\lambda_{w}");
            _arrayVariable[553] = new DependentValue(Units.COEFF, "k<sub>1</sub>", "k_{1}");
            _arrayVariable[554] = new DependentValue(Units.COEFF, "k<sub>2</sub>", "k_{2}");
            _arrayVariable[555] = new DependentValue(Units.COEFF, "k<sub>3</sub>", "k_{3}");
            _arrayVariable[556] = new DependentValue(Units.COEFF, "k<sub>&#956;</sub>", "k_{\\mu}");
            // Slots 557 to 570 mix COEFF, FORCE, LCROSS and APL. Slots 559 to 563 have their units
            // and labels repeated at 592 to 596.
            _arrayVariable[557] = new DependentValue(Units.COEFF, "&#947;", "\\gamma");
            _arrayVariable[558] = new DependentValue(Units.COEFF, "&#954;", "\\kappa");
            _arrayVariable[559] = new DependentValue(Units.FORCE, "V<sub>u</sub>", "V_{u}");
            _arrayVariable[560] = new DependentValue(Units.FORCE, "V<sub>r</sub>", "V_{r}");
            _arrayVariable[561] = new DependentValue(Units.FORCE, "V<sub>n</sub>", "V_{n}");
            _arrayVariable[562] = new DependentValue(Units.FORCE, "V<sub>c</sub>", "V_{c}");
            _arrayVariable[563] = new DependentValue(Units.FORCE, "V<sub>s</sub>", "V_{s}");
            _arrayVariable[564] = new DependentValue(Units.FORCE, "V<sub>p</sub>", "V_{p}");
            _arrayVariable[565] = new DependentValue(Units.COEFF, "&#946;", "\\beta");
            _arrayVariable[566] = new DependentValue(Units.COEFF, "&#955;", "\\lambda");
            _arrayVariable[567] = new DependentValue(Units.LCROSS, "b<sub>v</sub>", "b_{v}");
            _arrayVariable[568] = new DependentValue(Units.LCROSS, "d<sub>v</sub>", "d_{v}");
            _arrayVariable[569] = new DependentValue(Units.APL, "a<sub>v</sub>", "a_{v}");
            _arrayVariable[570] = new DependentValue(Units.COEFF, "&#966;", "\\phi");
            _arrayVariable[571] = new DependentValue(Units.STRAIN, "&#949;<sub>s</sub>", "\\varepsilon_{s}");
            // Slot 572 adds an explanation key while 573 and 574 do not; slots 597 to 600 later
            // repeat f labels with further subscripts.
            _arrayVariable[572] = new DependentValue(Units.STRESS, "f<sub>1</sub>", "f_{1}", new VALTETIAStringTranslate("GUI_ExplanationInteractionF1c"));
            _arrayVariable[573] = new DependentValue(Units.STRESS, "f<sub>2</sub>", "f_{2}");
            _arrayVariable[574] = new DependentValue(Units.STRESS, "f<sub>v</sub>", "f_{v}");
            _arrayVariable[575] = new DependentValue(Units.LCROSS, "&#981;<sub>duct</sub>", "\\phi_{duct}");
            _arrayVariable[576] = new DependentValue(Units.COEFF, "&#955;<sub>duct</sub>", "\\lambda_{duct}");
            _arrayVariable[577] = new DependentValue(Units.COEFF, "&#948;", "\\delta");
            // The LaTeX label needs the space after the sum command so the command name ends
            // before the next letter; without it LaTeX would read one longer, different command
            // name.
            _arrayVariable[578] = new DependentValue(Units.LCROSS, "&#8721;b<sub>w</sub>", "\\sum b_{w}");
            _arrayVariable[579] = new DependentValue(Units.LCROSS, "&#8721;b<sub>v</sub>", "\\sum b_{v}");
            _arrayVariable[580] = new DependentValue(Units.MOMENT, "T<sub>u</sub>", "T_{u}");
            _arrayVariable[581] = new DependentValue(Units.LCROSSD2, "A<sub>0</sub>", "A_{0}");
            _arrayVariable[582] = new DependentValue(Units.LCROSS, "p<sub>h</sub>", "p_{h}");
            _arrayVariable[583] = new DependentValue(Units.APL, "a<sub>t</sub>", "a_{t}");
            _arrayVariable[584] = new DependentValue(Units.RSTRESS, "f<sub>y</sub>", "f_{y}");
            _arrayVariable[585] = new DependentValue(Units.AREINF, "A<sub>l</sub>", "A_{l}");
            _arrayVariable[586] = new DependentValue(Units.MOMENT, "T<sub>n,s</sub>", "T_{n,s}");
            _arrayVariable[587] = new DependentValue(Units.MOMENT, "T<sub>n,l</sub>", "T_{n,l}");
            _arrayVariable[588] = new DependentValue(Units.MOMENT, "T<sub>n</sub>", "T_{n}");
            _arrayVariable[589] = new DependentValue(Units.MOMENT, "T<sub>r</sub>", "T_{r}");
            // Slot 590 uses UTIL and adds an explanation key; together with 74, 75 and 873 to 876
            // it makes up the UTIL entries in this method.
            _arrayVariable[590] = new DependentValue(Units.UTIL, "UC<sub>NM</sub>", "UC_{NM}", new VALTETIAStringTranslate("GUI_ExplanationUNM"));
            _arrayVariable[591] = new DependentValue(Units.FORCE, "V<sub>eff</sub>", "V_{eff}");
            _arrayVariable[592] = new DependentValue(Units.FORCE, "V<sub>u</sub>", "V_{u}");
            _arrayVariable[593] = new DependentValue(Units.FORCE, "V<sub>r</sub>", "V_{r}");
            _arrayVariable[594] = new DependentValue(Units.FORCE, "V<sub>n</sub>", "V_{n}");
            _arrayVariable[595] = new DependentValue(Units.FORCE, "V<sub>c</sub>", "V_{c}");
            _arrayVariable[596] = new DependentValue(Units.FORCE, "V<sub>s</sub>", "V_{s}");
            _arrayVariable[597] = new DependentValue(Units.STRESS, "f<sub>1,c</sub>", "f_{1,c}");
            _arrayVariable[598] = new DependentValue(Units.STRESS, "f<sub>2,c</sub>", "f_{2,c}");
            _arrayVariable[599] = new DependentValue(Units.STRESS, "f<sub>2,max</sub>", "f_{2,max}");
            _arrayVariable[600] = new DependentValue(Units.STRESS, "f<sub>v</sub>", "f_{v}");
            _arrayVariable[601] = new DependentValue(Units.RSTRESS, "f<sub>y</sub>", "f_{y}");
            // Slots 602 to 614 interleave STRAIN, FORCE, LSMALL, LCROSS and RSTRESS. Explanation
            // keys appear on 602, 603, 608 and 612, and 608 and 612 share one key.
            _arrayVariable[602] = new DependentValue(Units.LSMALL, "w", "w", new VALTETIAStringTranslate("GUI_ExplanationInteractionW"));
            _arrayVariable[603] = new DependentValue(Units.STRAIN, "&#949;<sub>1</sub>", "\\varepsilon_{1}", new VALTETIAStringTranslate("GUI_ExplanationInteractionEps1"));
            _arrayVariable[604] = new DependentValue(Units.STRAIN, "&#949;<sub>N+M</sub>", "\\varepsilon_{N+M}");
            _arrayVariable[605] = new DependentValue(Units.STRAIN, "&#916;&#949;<sub>V</sub>", "\\Delta \\varepsilon_{V}");
            _arrayVariable[606] = new DependentValue(Units.STRAIN, "&#916;&#949;<sub>T</sub>", "\\Delta \\varepsilon_{T}");
            _arrayVariable[607] = new DependentValue(Units.LCROSS, "d<sub>s</sub>", "d_{s}");
            _arrayVariable[608] = new DependentValue(Units.FORCE, "&#916;F<sub>st</sub>", "\\Delta F_{st}", new VALTETIAStringTranslate("GUI_ExplanationInteractionFst"));
            _arrayVariable[609] = new DependentValue(Units.FORCE, "V<sub>c,elastic</sub>", "\\V_{c,elastic}");
            _arrayVariable[610] = new DependentValue(Units.FORCE, "&#916;F<sub>td,V</sub>", "\\Delta F_{td,V}");
            _arrayVariable[611] = new DependentValue(Units.FORCE, "&#916;F<sub>td,T</sub>", "\\Delta F_{td,T}");
            _arrayVariable[612] = new DependentValue(Units.FORCE, "&#916;F<sub>td</sub>", "\\Delta F_{td}", new VALTETIAStringTranslate("GUI_ExplanationInteractionFst"));
            _arrayVariable[613] = new DependentValue(Units.RSTRESS, "(&#916;F)<sub>TH</sub>", "(\\Delta F)_{TH}");
            _arrayVariable[614] = new DependentValue(Units.RSTRESS, "&#947;(&#916;f)", "\\gamma(\\Delta f)");
            _arrayVariable[615] = new DependentValue(Units.RSTRESS, "f<sub>min</sub>", "f_{min}");
            _arrayVariable[616] = new DependentValue(Units.STRESS, "f<sub>c,Perm+PT</sub>", "f_{c,Perm+PT}");
            // Spaces inside these LaTeX subscripts are written as a spacing command followed by a
            // blank, because plain spaces are ignored in LaTeX math mode and the words would
            // otherwise run together.
            _arrayVariable[617] = new DependentValue(Units.STRESS, "f<sub>t,LL(FAT I)</sub>", "f_{t,LL(FAT \\; I)}");
            _arrayVariable[618] = new DependentValue(Units.STRESS, "f<sub>t,Service III</sub>", "f_{t,Service \\; III}");
            _arrayVariable[619] = new DependentValue(Units.STRESS, "f<sub>lim</sub>", "f_{lim}");
            _arrayVariable[620] = new DependentValue(Units.STRESS, "f<sub>c,FAT I+0.5(Perm+PT+CS)</sub>", "f_{c,FAT \\; I+0.5(Perm+PT+CS)}");
            // Slots 636 and 637 use ASTRAND, the same member as slot 2, and slot 638 uses COEFF
            // for a ratio label.
            _arrayVariable[636] = new DependentValue(Units.ASTRAND, "A<sub>p,red,bonded</sub>", "A_{p,red,bonded}");
            _arrayVariable[637] = new DependentValue(Units.ASTRAND, "A<sub>p,red,unbonded</sub>", "A_{p,red,unbonded}");
            _arrayVariable[638] = new DependentValue(Units.COEFF, "d<sub>p</sub>/d<sub>s</sub>", "d_{p}/d_{s}");
            // Slots 650 to 653 follow the d, user and max subscript pattern of slots 76 to 80 and
            // use APL, as those slots do.
            _arrayVariable[650] = new DependentValue(Units.APL, "A<sub>v</sub>", "A_{v}");
            _arrayVariable[651] = new DependentValue(Units.APL, "A<sub>v,d</sub>", "A_{v,d}");
            _arrayVariable[652] = new DependentValue(Units.APL, "A<sub>v,user</sub>", "A_{v,user}");
            _arrayVariable[653] = new DependentValue(Units.APL, "A<sub>v,max</sub>", "A_{v,max}");
            _arrayVariable[654] = new DependentValue(Units.LSMALL, "s", "s");
            _arrayVariable[658] = new DependentValue(Units.COEFF, "&#946;<sub>s</sub>", "\\beta_{s}");
            // Slots 659 and 660 use STRAIN and add explanation keys; slots 661 to 665 follow
            // without them.
            _arrayVariable[659] = new DependentValue(Units.STRAIN, "&#949;<sub>r</sub>", "\\varepsilon_{r}", new VALTETIAStringTranslate("GUI_AASHTO_EPS_Rebar"));
            _arrayVariable[660] = new DependentValue(Units.STRAIN, "&#949;<sub>f</sub>", "\\varepsilon_{f}", new VALTETIAStringTranslate("GUI_AASHTO_EPS_Face"));
            _arrayVariable[661] = new DependentValue(Units.COEFF, "&#947;<sub>E</sub>", "\\gamma_{E}");
            _arrayVariable[662] = new DependentValue(Units.LSMALL, "d<sub>c</sub>", "d_{c}");
            _arrayVariable[663] = new DependentValue(Units.RSTRESS, "f<sub>ss</sub>", "f_{ss}");
            _arrayVariable[664] = new DependentValue(Units.LCRACK, "w", "w");
            _arrayVariable[665] = new DependentValue(Units.LCRACK, "w<sub>lim</sub>", "w_{lim}");
            _arrayVariable[666] = new DependentValue(Units.EMOD, "E<sub>s</sub>", "E_{s}", new VALTETIAStringTranslate("GUI_AASHTO_E_f"));
            // Slots 668 and 669 are written before 667, and 672 before 670 and 671, each once.
            _arrayVariable[668] = new DependentValue(Units.LSMALL, "s<sub>req</sub>", "s_{req}");
            _arrayVariable[669] = new DependentValue(Units.LSMALL, "s<sub>prov</sub>", "s_{prov}");
            _arrayVariable[667] = new DependentValue(Units.LSMALL, "l", "l", new VALTETIAStringTranslate("GUI_AASHTO_L"));
            _arrayVariable[672] = new DependentValue(Units.LCROSSD, "r", "r", new VALTETIAStringTranslate("GUI_radiusOfCurvature"));
            _arrayVariable[670] = new DependentValue(Units.RSTRESS, "f<sub>y</sub>", "f_{y}");
            _arrayVariable[671] = new DependentValue(Units.TSTRESS, "f<sub>py</sub>", "f_{py}");
            _arrayVariable[674] = new DependentValue(Units.SETTINGS, "", "");
            _arrayVariable[675] = new DependentValue(Units.LSMALL, "", "");
            // Slots 692 and 693 carry only translation keys, with LSMALL and SETTINGS. SETTINGS
            // appears only on slots 674 and 693 in this method.
            _arrayVariable[692] = new DependentValue(Units.LSMALL, new VALTETIAStringTranslate("GUI_Aggregate_Size"), new VALTETIAStringTranslate("GUI_Aggregate_Size"));
            _arrayVariable[693] = new DependentValue(Units.SETTINGS, new VALTETIAStringTranslate("GUI_NumberOfWires"), new VALTETIAStringTranslate("GUI_NumberOfWires"));
            _arrayVariable[673] = new DependentValue(Units.LSMALL, "s<sub>m,&#952;/sub>", "s_{m,\\vartheta}");
            _arrayVariable[676] = new DependentValue(Units.STRESS, "&#963;<sub>1</sub>", "\\sigma_{1}");
            _arrayVariable[677] = new DependentValue(Units.STRESS, "&#963;<sub>2</sub>", "\\sigma_{2}");
            _arrayVariable[681] = new DependentValue(Units.RSTRESS, "&#963;<sub>max,i</sub>", "\\sigma_{max,i}");
            _arrayVariable[682] = new DependentValue(Units.RSTRESS, "&#963;<sub>min,i</sub>", "\\sigma_{min,i}");
            // These HTML labels use hexadecimal character references, written with &#x, while most
            // of the table uses decimal ones; both are standard HTML forms.
            _arrayVariable[694] = new DependentValue(Units.RSTRESS, "&#x394;&#963;<sub>i</sub>", "\\Delta \\sigma_{,i}");
            _arrayVariable[695] = new DependentValue(Units.RSTRESS, "&#x394;&#963;<sub>Rsk</sub>", "\\Delta \\sigma_{Rsk}");
            // Slots 678 to 685 use COEFF; 683 and 684 put a symbol in parentheses after a letter
            // in both forms.
            _arrayVariable[678] = new DependentValue(Units.COEFF, "R<sub>i</sub>", "R_i");
            _arrayVariable[679] = new DependentValue(Units.COEFF, "E<sub>cd,max,i</sub>", "E_{cd,max,i}");
            _arrayVariable[680] = new DependentValue(Units.COEFF, "E<sub>cd,min,i</sub>", "E_{cd,min,i}");
            _arrayVariable[683] = new DependentValue(Units.COEFF, "n(&#x394;&#963;<sub>i</sub>)", "n(\\Delta \\sigma_{i})");
            _arrayVariable[684] = new DependentValue(Units.COEFF, "N(&#x394;&#963;<sub>i</sub>)", "N(\\Delta \\sigma_{i})");
            _arrayVariable[685] = new DependentValue(Units.COEFF, "D<sub>i</sub>", "\\D_{i}");
            _arrayVariable[702] = new DependentValue(Units.COEFF, "N<sup>i</sup>)", "N^*");
            // Slot 687 is written before 686, and only 686 adds an explanation key.
            _arrayVariable[687] = new DependentValue(Units.COEFF, "D<sub>Ed</sub>", "D_{Ed}");
            _arrayVariable[686] = new DependentValue(Units.COEFF, "D<sub>Ed,lcl</sub>", "D_{Ed,lcl}", new VALTETIAStringTranslate("GUI_D_Ed_lcl"));
            // Slots 689 to 691 and 697 to 701 are COEFF entries. Slot 697 repeats the bare k label
            // that also appears with COEFF at 38, 515, 640 and 837.
            _arrayVariable[689] = new DependentValue(Units.COEFF, "&#946;<sub>cc</sub>", "\\beta_{cc}");
            _arrayVariable[690] = new DependentValue(Units.COEFF, "&#946;<sub>cc</sub>(t<sub>0</sub>)", "\\beta_{cc}(t_{0})");
            _arrayVariable[691] = new DependentValue(Units.COEFF, "&#951;<sub>cc,fat</sub>", "\\eta_{cc,fat}");
            _arrayVariable[697] = new DependentValue(Units.COEFF, "k", "k");
            _arrayVariable[698] = new DependentValue(Units.COEFF, "&#947;<sub>c,fat</sub>", "\\gamma_{c,fat}");
            _arrayVariable[699] = new DependentValue(Units.COEFF, "&#947;<sub>f,fat</sub>", "\\gamma_{f,fat}");
            _arrayVariable[700] = new DependentValue(Units.COEFF, "&#947;<sub>s,fat</sub>", "\\gamma_{s,fat}");
            _arrayVariable[701] = new DependentValue(Units.COEFF, "&#947;<sub>p,fat</sub>", "\\gamma_{sp,fat}");
            _arrayVariable[703] = new DependentValue(Units.COEFF, "&#951;", "\\eta");
            _arrayVariable[704] = new DependentValue(Units.STRAIN, "&#949;<sub>lin</sub>", "\\varepsilon_{lin}");
            _arrayVariable[705] = new DependentValue(Units.STRAIN, "&#949;<sub>temp</sub>", "\\varepsilon_{temp}");
            // Slots 706 and 707, like 718 further down, take code-dependent labels in the same way
            // as 408 and 410 and keep STRESS as their unit.
            _arrayVariable[706] = new DependentValue(Units.STRESS, abbreviations.GetAbbreviationByCode(EnumVariable.Stress_lin, code));
            _arrayVariable[707] = new DependentValue(Units.STRESS, abbreviations.GetAbbreviationByCode(EnumVariable.Stress_temp, code));
            _arrayVariable[710] = new DependentValue(Units.STRAIN, "&#949;<sub>c,g</sub>", "\\varepsilon_{c,g}");
            _arrayVariable[711] = new DependentValue(Units.COEFF, "&#969;<sub>wd</sub>", "\\omega_{wd}");
            _arrayVariable[712] = new DependentValue(Units.COEFF, "&#945;<sub>n</sub>", "\\alpha_{n}");
            _arrayVariable[713] = new DependentValue(Units.COEFF, "&#945;<sub>n</sub>", "\\alpha_{s}");
            _arrayVariable[714] = new DependentValue(Units.COEFF, "&#931;(b<sub>i</sub>b<sub>i</sub>/(6b<sub>0</sub>n<sub>0</sub>)", "\\Sigma(b_{i}b_{i}/(6b_{0}h_{0}))");
            _arrayVariable[715] = new DependentValue(Units.LCROSS, "b<sub>0</sub>", "b_{0}");
            _arrayVariable[716] = new DependentValue(Units.LCROSS, "h<sub>0</sub>", "h_{0}");
            _arrayVariable[717] = new DependentValue(Units.LCROSS, "D<sub>0</sub>", "D_{0}");
            // Slots 708 and 709 are written after 710 to 717; the asterisk in h* is plain text in
            // both forms.
            _arrayVariable[708] = new DependentValue(Units.LCROSS, "h*", "h*");
            _arrayVariable[709] = new DependentValue(Units.FORCE, "F<sub>cr</sub>", "F_{cr}");
            _arrayVariable[718] = new DependentValue(Units.STRESS, abbreviations.GetAbbreviationByCode(EnumVariable.DeltaStress, code));
            // Slots 731 and 732 hold identical unit and labels in separate slots, and 758 and 759
            // are written between 732 and 733.
            _arrayVariable[731] = new DependentValue(Units.LSTRUCT, "l<sub>bpd</sub>", "l_{bpd}");
            _arrayVariable[732] = new DependentValue(Units.LSTRUCT, "l<sub>bpd</sub>", "l_{bpd}");
            _arrayVariable[758] = new DependentValue(Units.LSTRUCT, "l<sub>d</sub>", "l_{d}");
            _arrayVariable[759] = new DependentValue(Units.LSTRUCT, "l<sub>de</sub>", "l_{de}");
            _arrayVariable[733] = new DependentValue(Units.LSTRUCT, "l<sub>pt</sub>", "l_{pt}");
            _arrayVariable[734] = new DependentValue(Units.LSTRUCT, "l<sub>pt1</sub>", "l_{pt1}");
            _arrayVariable[735] = new DependentValue(Units.LSTRUCT, "l<sub>pt2</sub>", "l_{pt2}");
            _arrayVariable[736] = new DependentValue(Units.LSTRUCT, "l<sub>r</sub>", "l_{r}", new VALTETIAStringTranslate("GUI_DOC_EXP_lr"));
            // Slot 737 was already written earlier in this method with TLSMALL; this later
            // statement is the one left in the slot after SetVariables returns.
            _arrayVariable[737] = new DependentValue(Units.LSTRUCT, "60d<sub>b</sub>", "60d_{b}");
            _arrayVariable[738] = new DependentValue(Units.LSTRUCT, "l<sub>d/;&#945</sub>", "l_{d/\\alpha}");
            _arrayVariable[739] = new DependentValue(Units.LSTRUCT, "l<sub>d*;&#955</sub>", "l_{d*\\lambda_}");
            _arrayVariable[752] = new DependentValue(Units.LSTRUCT, "L<sub>1</sub>", "L_{1}");
            _arrayVariable[753] = new DependentValue(Units.LSTRUCT, "L<sub>2</sub>", "L_{2}");
            // The HTML joins translated and literal text, while the LaTeX wraps the plain string
            // in VALTETIAStringDoesNotTranslate so it is never looked up as a translation key.
            _arrayVariable[765] = new DependentValue(Units.COEFF, new VALTETIAStringTranslate("GUI_Multipiler") + " " + "&#945;", new VALTETIAStringDoesNotTranslate("\\alpha"));
            // Built the same way as slot 765: a translated word joined to a symbol for HTML, and a
            // non-translated LaTeX command. Only the appended symbol and the command differ.
            _arrayVariable[766] = new DependentValue(Units.COEFF, new VALTETIAStringTranslate("GUI_Multipiler") + " " + "&#955;", new VALTETIAStringDoesNotTranslate("\\lambda"));
            // Slots 740 to 743 use COEFF, LSMALL and TSTRESS; the TSTRESS entries continue through
            // 757 with 754 to 757 interleaved.
            _arrayVariable[740] = new DependentValue(Units.COEFF, "&#945;<sub>2</sub>", "\\alpha_{2}");
            _arrayVariable[741] = new DependentValue(Units.LSMALL, "&#981;", "\\phi");
            _arrayVariable[742] = new DependentValue(Units.TSTRESS, "&#963;<sub>p</sub>", "\\sigma_{p}");
            _arrayVariable[743] = new DependentValue(Units.TSTRESS, "&#963;<sub>pd</sub>", "\\sigma_{pd}");
            // In the run from 740 to 757, every label with a parenthesised part, such as 744 to
            // 746, 748 and 754 to 756, also carries an explanation key.
            _arrayVariable[754] = new DependentValue(Units.TSTRESS, "&#963;<sub>pd</sub>(l<sub>bpd,E</sub>)", "\\sigma_{pd}(l_{bpd,E})", new VALTETIAStringTranslate("GUI_DOC_EXP_SigmaPd_LbpdE"));
            _arrayVariable[744] = new DependentValue(Units.TSTRESS, "&#963;<sub>pa</sub>(x)", "\\sigma_{pa}(x)", new VALTETIAStringTranslate("GUI_DOC_EXP_SigmaPa"));
            _arrayVariable[745] = new DependentValue(Units.TSTRESS, "&#x394;&#963;<sub>pa1</sub>(x)", "\\Delta \\sigma_{pa1}(x)", new VALTETIAStringTranslate("GUI_DOC_EXP_SigmaPa1"));
            _arrayVariable[746] = new DependentValue(Units.TSTRESS, "&#x394;&#963;<sub>pa2</sub>(x)", "\\Delta \\sigma_{pa2}(x)", new VALTETIAStringTranslate("GUI_DOC_EXP_SigmaPa2"));
            _arrayVariable[747] = new DependentValue(Units.TSTRESS, "&#963;<sub>pm</sub>", "\\sigma_{pm}");
            _arrayVariable[755] = new DependentValue(Units.TSTRESS, "&#963;<sub>pm</sub>(l<sub>pt2</sub>)", "\\sigma_{pm}(l_{pt2})", new VALTETIAStringTranslate("GUI_DOC_EXP_SigmaPm_lpt2"));
            _arrayVariable[756] = new DependentValue(Units.TSTRESS, "&#963;<sub>pm</sub>(lr)", "\\sigma_{pm}(lr)", new VALTETIAStringTranslate("GUI_DOC_EXP_SigmaPm_lr"));
            _arrayVariable[757] = new DependentValue(Units.TSTRESS, "&#963;<sub>p,face</sub>", "\\sigma_{p,face}");
            _arrayVariable[748] = new DependentValue(Units.TSTRESS, "&#963;<sub>p,lim</sub>(x)", "\\sigma_{p,lim}(x)", new VALTETIAStringTranslate("GUI_DOC_EXP_SigmaPlim"));
            _arrayVariable[749] = new DependentValue(Units.TSTRESS, "&#963;<sub>pa,lim</sub>", "\\sigma_{pa,lim}");
            _arrayVariable[750] = new DependentValue(Units.TSTRESS, "f<sub>bpd</sub>", "f_{bpd}");
            _arrayVariable[764] = new DependentValue(Units.TSTRESS, "f<sub>pa</sub>", "f{pa}", new VALTETIAStringTranslate("GUI_DOC_EXP_Fpa"));
            // Slot 760 was written earlier in this method with TSTRESS and a shorter label; this
            // later statement replaces it, so the slot ends up with this label and its explanation
            // key.
            _arrayVariable[760] = new DependentValue(Units.TSTRESS, "f<sub>ps</sub>(l<sub>d,e</sub>)", "f_{ps}(l_{d,e})", new VALTETIAStringTranslate("GUI_DOC_EXP_Fps_ldE"));
            _arrayVariable[761] = new DependentValue(Units.TSTRESS, "f;<sub>pe</sub>(lr)", "f_{pe}(lr)");
            _arrayVariable[762] = new DependentValue(Units.TSTRESS, "f<sub>pe</sub>(60d<sub>b</sub>)", "f_{pe}(60d_b)", new VALTETIAStringTranslate("GUI_DOC_EXP_Fpe_60db"));
            _arrayVariable[763] = new DependentValue(Units.TSTRESS, "f<sub>p,lim</sub>(x)", "f{p,lim}(x)", new VALTETIAStringTranslate("GUI_DOC_EXP_Fp_lim"));
            // Slots 767 to 769 use LSTRUCT; the h and b labels also appear with LCROSS at slots
            // 323 and 322.
            _arrayVariable[767] = new DependentValue(Units.LSTRUCT, "L<sub>0t</sub>", "L_{0t}");
            _arrayVariable[768] = new DependentValue(Units.LSTRUCT, "h", "h");
            _arrayVariable[769] = new DependentValue(Units.LSTRUCT, "b", "b");
            // Slots 770 to 780 are COEFF entries written 770 to 775, then 779, 780, 776, 777, each
            // once.
            _arrayVariable[770] = new DependentValue(Units.COEFF, "k<sub>c,char</sub>", "k_{c,char}");
            _arrayVariable[771] = new DependentValue(Units.COEFF, "k<sub>c,qp</sub>", "k_{c,qp}");
            _arrayVariable[772] = new DependentValue(Units.COEFF, "k<sub>s,char</sub>", "k_{s,char}");
            _arrayVariable[773] = new DependentValue(Units.COEFF, "k<sub>p,char</sub>", "k_{p,char}");
            _arrayVariable[774] = new DependentValue(Units.COEFF, "k<sub>pa1</sub>", "k_{pa1}");
            _arrayVariable[775] = new DependentValue(Units.COEFF, "k<sub>pa2</sub>", "k_{pa2}");
            _arrayVariable[779] = new DependentValue(Units.COEFF, "UC<sub>p,max</sub>", "UC_{p,max}");
            _arrayVariable[780] = new DependentValue(Units.COEFF, "UC<sub>p,m0</sub>", "UC_{p,m0}");
            _arrayVariable[776] = new DependentValue(Units.COEFF, "k<sub>pa3</sub>", "k_{pa3}");
            _arrayVariable[777] = new DependentValue(Units.COEFF, "k<sub>pa4</sub>", "k_{pa4}");
            // Slots 782 to 836 are written in plain index order. Several use literal English words
            // as labels, such as 801 and 809, and add a translation key as explanation.
            _arrayVariable[782] = new DependentValue(Units.LSMALL, "&#916;", "\\Delta");
            _arrayVariable[783] = new DependentValue(Units.LSMALL, "c<sub>a</sub>", "c_{a}");
            _arrayVariable[784] = new DependentValue(Units.FORCE, "C<sub>E</sub>", "C_{E}");
            _arrayVariable[785] = new DependentValue(Units.LSMALL, "c<sub>r</sub>", "c_{r}");
            _arrayVariable[786] = new DependentValue(Units.LSMALL, "e<sub>i</sub>", "e_{i}", new VALTETIAStringTranslate("GUI_EI"));
            _arrayVariable[787] = new DependentValue(Units.LSMALL, "e<sub>wind</sub>", "e_{wind}");
            _arrayVariable[788] = new DependentValue(Units.COEFF, "FS", "FS", new VALTETIAStringTranslate("GUI_FS"));
            _arrayVariable[789] = new DependentValue(Units.COEFF, "FS'", "FS'");
            _arrayVariable[790] = new DependentValue(Units.COEFF, "FS' calc", "FS' calc");
            _arrayVariable[791] = new DependentValue(Units.LSTRUCT, "h<sub>CE</sub>", "h_{CE}");
            _arrayVariable[792] = new DependentValue(Units.LSTRUCT, "h<sub>cg</sub>", "h_{cg}", new VALTETIAStringTranslate("GUI_HCG"));
            _arrayVariable[793] = new DependentValue(Units.LSTRUCT, "h<sub>r</sub>", "h_{r}", new VALTETIAStringTranslate("GUI_HR"));
            _arrayVariable[794] = new DependentValue(Units.LSMALL, "h<sub>wind</sub>", "h_{wind}");
            // The verbatim string literal keeps a single backslash, so this LaTeX label holds the
            // same text that a regular literal would need a doubled backslash for.
            _arrayVariable[795] = new DependentValue(Units.FPL, "K<sub>&#113;</sub>", @"K_{\theta}", new VALTETIAStringTranslate("GUI_KQ"));
            _arrayVariable[796] = new DependentValue(Units.ANGLERESULT, "K<sub>&#113;,tot</sub>", @"K_{\theta,tot}");
            _arrayVariable[797] = new DependentValue(Units.ANGLERESULT, "K<sub>&#113;,tr</sub>", @"K_{\theta,tr}");
            _arrayVariable[798] = new DependentValue(Units.LSTRUCT, "l", "l", new VALTETIAStringTranslate("GUI_L"));
            _arrayVariable[799] = new DependentValue(Units.LSTRUCT, "l<sub>1</sub>", "l_{1}");
            _arrayVariable[800] = new DependentValue(Units.COEFF, "l<sub>hp</sub>/l", "l_{hp}/l");
            _arrayVariable[801] = new DependentValue(Units.LSMALL, "Loop tolerance", "Loop tolerance", new VALTETIAStringTranslate("GUI_LOOPTOLERANCE"));
            _arrayVariable[802] = new DependentValue(Units.MOMENT, "M", "M");
            _arrayVariable[803] = new DependentValue(Units.MOMENT, "M<sub>a</sub>", "M_{a}", new VALTETIAStringTranslate("GUI_MA"));
            _arrayVariable[804] = new DependentValue(Units.MOMENT, "M<sub>crack lateral</sub>", "M_{crack lateral}");
            _arrayVariable[805] = new DependentValue(Units.MOMENT, "M<sub>g</sub>", "M_{g}");
            _arrayVariable[806] = new DependentValue(Units.MOMENT, "M<sub>lat</sub>", "M_{lat}");
            _arrayVariable[807] = new DependentValue(Units.MOMENT, "M<sub>ot</sub>", "M_{ot}");
            _arrayVariable[808] = new DependentValue(Units.MOMENT, "M<sub>r</sub>", "M_{r}", new VALTETIAStringTranslate("GUI_MR"));
            _arrayVariable[809] = new DependentValue(Units.LPL, "PCI sweep tolerance", "PCI sweep tolerance", new VALTETIAStringTranslate("GUI_PCISWEEPTOLERANCE"));
            // Slots 810 to 816 use ANGLERESULT. Slots 811 and 816 carry identical labels, as do
            // 814 and 815, each pair as separate entries.
            _arrayVariable[810] = new DependentValue(Units.ANGLERESULT, "q", "q");
            _arrayVariable[811] = new DependentValue(Units.ANGLERESULT, "&#113;'<sub>max</sub>", @"\theta'_{max}");
            _arrayVariable[812] = new DependentValue(Units.ANGLERESULT, "&#113;<sub>eq</sub>", @"\theta_{eq}");
            _arrayVariable[813] = new DependentValue(Units.ANGLERESULT, "&#113;<sub>i</sub>", @"\theta_{i}");
            _arrayVariable[814] = new DependentValue(Units.ANGLERESULT, "&#113;<sub>max</sub>", @"\theta_{max}");
            _arrayVariable[815] = new DependentValue(Units.ANGLERESULT, "&#113;<sub>max</sub>", @"\theta_{max}");
            _arrayVariable[816] = new DependentValue(Units.ANGLERESULT, "&#113;'<sub>max</sub>", @"\theta'_{max}");
            _arrayVariable[817] = new DependentValue(Units.LSMALL, "R", "R");
            _arrayVariable[818] = new DependentValue(Units.LSMALL, "r", "r");
            _arrayVariable[819] = new DependentValue(Units.LSMALL, "Sweep offset &#68;", "Sweep offset \\Delta");
            _arrayVariable[820] = new DependentValue(Units.COEFF, "Sweep offset factor", "Sweep offset factor");
            _arrayVariable[821] = new DependentValue(Units.COEFF, "w", "w");
            _arrayVariable[822] = new DependentValue(Units.COEFF, "w<sub>CE</sub>", "w_{CE}");
            _arrayVariable[823] = new DependentValue(Units.COEFF, "w<sub>lateral</sub>", "w_{lateral}");
            _arrayVariable[824] = new DependentValue(Units.FORCE, "W<sub>s</sub>", "W_{s}");
            _arrayVariable[825] = new DependentValue(Units.COEFF, "w<sub>strong</sub>", "w_{strong}");
            _arrayVariable[826] = new DependentValue(Units.COEFF, "w<sub>wind</sub>", "w_{wind}");
            _arrayVariable[827] = new DependentValue(Units.LSMALL, "y", "y");
            _arrayVariable[828] = new DependentValue(Units.LSMALL, "y<sub>r</sub>", "y_{r}");
            _arrayVariable[829] = new DependentValue(Units.LSMALL, "y<sub>s</sub>", "y_{s}");
            _arrayVariable[830] = new DependentValue(Units.LSMALL, "z<sub>0</sub>", "z_{0}");
            _arrayVariable[831] = new DependentValue(Units.LSMALL, "z<sub>CE</sub>", "z_{CE}");
            _arrayVariable[832] = new DependentValue(Units.LSTRUCT, "z<sub>max</sub>", "z_{max}", new VALTETIAStringTranslate("GUI_ZMAX_CENTERLINE"));
            _arrayVariable[833] = new DependentValue(Units.LSMALL, "z<sub>max</sub>", "z_{max}");
            _arrayVariable[834] = new DependentValue(Units.LSMALL, "z<sub>wind</sub>", "z_{wind}");
            _arrayVariable[835] = new DependentValue(Units.ANGLERESULT, "&#945;", @"\alpha", new VALTETIAStringTranslate("GUI_ALPHA"));
            _arrayVariable[836] = new DependentValue(Units.LSMALL, "&#916;y", @"\Delta y", new VALTETIAStringTranslate("GUI_DELTAY"));
            _arrayVariable[837] = new DependentValue(Units.COEFF, "k", "k");
            // Slots 838 to 876 are written in index order with LCROSS, STRESS, COEFF, LSMALL,
            // AREINF, FORCE, ANGLERESULT, RSTRESS and UTIL entries.
            _arrayVariable[838] = new DependentValue(Units.LCROSS, "e<sub>d,min,y</sub>", "e_{d,min,y}");
            _arrayVariable[839] = new DependentValue(Units.LCROSS, "e<sub>d,min,z</sub>", "e_{d,min,z}");
            // Slots 840 to 846 and 859 to 863 are STRESS entries on one Greek base symbol; the
            // second group inserts t at the start of each subscript.
            _arrayVariable[840] = new DependentValue(Units.STRESS, "&#964;<sub>Ed</sub>", "\\tau_{Ed}");
            _arrayVariable[841] = new DependentValue(Units.STRESS, "&#964;<sub>Rd</sub>", "\\tau_{Rd}");
            _arrayVariable[842] = new DependentValue(Units.STRESS, "&#964;<sub>Rd,c,min</sub>", "\\tau_{Rd,c,min}");
            _arrayVariable[843] = new DependentValue(Units.STRESS, "&#964;<sub>Rd,c</sub>", "\\tau_{Rd,c}");
            _arrayVariable[844] = new DependentValue(Units.STRESS, "&#964;<sub>Rd,sw</sub>", "\\tau_{Rd,sw}");
            _arrayVariable[845] = new DependentValue(Units.STRESS, "&#964;<sub>Rd,sl</sub>", "\\tau_{Rd,sl}");
            _arrayVariable[846] = new DependentValue(Units.STRESS, "&#964;<sub>Rd,max</sub>", "\\tau_{Rd,max}");
            _arrayVariable[847] = new DependentValue(Units.COEFF, "&#947;<sub>V</sub>", "\\gamma_{V}");
            _arrayVariable[848] = new DependentValue(Units.LSMALL, "d<sub>dg</sub>", "d_{dg}");
            _arrayVariable[849] = new DependentValue(Units.LSMALL, "a<sub>cs</sub>", "a_{cs}");
            _arrayVariable[850] = new DependentValue(Units.AREINF, "A<sub>sc</sub>", "A_{sc}");
            _arrayVariable[851] = new DependentValue(Units.LSMALL, "a<sub>v</sub>", "a_{v}");
            _arrayVariable[852] = new DependentValue(Units.COEFF, "k<sub>vp</sub>", "k_{vp}");
            _arrayVariable[853] = new DependentValue(Units.FORCE, "V<sub>tcd</sub>", "V_{tcd}");
            _arrayVariable[854] = new DependentValue(Units.FORCE, "V<sub>bcd</sub>", "V_{bcd}");
            _arrayVariable[855] = new DependentValue(Units.FORCE, "F<sub>td</sub>", "F_{td}");
            _arrayVariable[856] = new DependentValue(Units.FORCE, "F<sub>bd</sub>", "F_{bd}");
            // Slots 857 and 858 use ANGLERESULT, while slot 871 carries the same labels as 857
            // with COEFF.
            _arrayVariable[857] = new DependentValue(Units.ANGLERESULT, "&#946;<sub>t</sub>", "\\beta_{t}");
            _arrayVariable[858] = new DependentValue(Units.ANGLERESULT, "&#946;<sub>b</sub>", "\\beta_{b}");
            _arrayVariable[859] = new DependentValue(Units.STRESS, "&#964;<sub>t,Ed</sub>", "\\tau_{t,Ed}");
            _arrayVariable[860] = new DependentValue(Units.STRESS, "&#964;<sub>t,Rd</sub>", "\\tau_{t,Rd}");
            _arrayVariable[861] = new DependentValue(Units.STRESS, "&#964;<sub>t,Rd,sw</sub>", "\\tau_{t,Rd,sw}");
            _arrayVariable[862] = new DependentValue(Units.STRESS, "&#964;<sub>t,Rd,sl</sub>", "\\tau_{t,Rd,sl}");
            _arrayVariable[863] = new DependentValue(Units.STRESS, "&#964;<sub>t,Rd,max</sub>", "\\tau_{t,Rd,max}");
            _arrayVariable[864] = new DependentValue(Units.COEFF, "e'<sub>y</sub>", "{e'_{y}}");
            _arrayVariable[865] = new DependentValue(Units.COEFF, "e'<sub>z</sub>", "{e'_{z}}");
            _arrayVariable[866] = new DependentValue(Units.COEFF, "&#951;<sub>y</sub>", "\\eta_{y}");
            _arrayVariable[867] = new DependentValue(Units.COEFF, "&#951;<sub>y</sub>", "\\eta_{z}");
            _arrayVariable[868] = new DependentValue(Units.LCROSS, "u", "u");
            _arrayVariable[869] = new DependentValue(Units.LCROSS, "a<sub>sl</sub>", "a_{sl}");
            // Passing null in the explanation position makes this a four-argument call that
            // supplies no explanation key.
            _arrayVariable[870] = new DependentValue(Units.LCROSS, "a<sub>y,i</sub>", "a_{y,i}", null);
            _arrayVariable[871] = new DependentValue(Units.COEFF, "&#946;<sub>t</sub>", "\\beta_{t}");
            _arrayVariable[872] = new DependentValue(Units.RSTRESS, "&#963;<sub>sr</sub>", "\\sigma_{sr}");
            _arrayVariable[873] = new DependentValue(Units.UTIL, "UC<sub>sw,V+T</sub>", "UC_{sw,V+T}");
            _arrayVariable[874] = new DependentValue(Units.UTIL, "UC<sub>c,V+T</sub>", "UC_{c,V+T}");
            _arrayVariable[875] = new DependentValue(Units.UTIL, "UC<sub>sl,N+M+V+T</sub>", "UC_{sl,N+M+V+T}");
            _arrayVariable[876] = new DependentValue(Units.UTIL, "UC<sub>N+M</sub>", "UC_{N+M}");

            // Slots 877 to 884 combine subscript and superscript. HTML places the sup tag between
            // two sub tags, while LaTeX gives the whole subscript group first and the superscript
            // group after it.
            _arrayVariable[877] = new DependentValue(Units.STRESS, "&#963;<sub>c</sub><sup>lt+st</sup><sub>tot</sub>", "\\sigma_{c, tot}^{lt+st}");
            _arrayVariable[878] = new DependentValue(Units.STRESS, "&#963;<sub>c</sub><sup>st</sup><sub>lt</sub>", "\\sigma_{c, lt}^{st}");
            _arrayVariable[879] = new DependentValue(Units.STRESS, "&#963;<sub>c</sub><sup>st</sup><sub>tot</sub>", "\\sigma_{c, tot}^{st}");
            _arrayVariable[880] = new DependentValue(Units.STRESS, "&#963;<sub>c</sub><sup>lt</sup><sub>lt</sub>", "\\sigma_{c, lt}^{lt}");
            _arrayVariable[881] = new DependentValue(Units.RSTRESS, "&#963;<sub>s</sub><sup>lt+st</sup><sub>tot</sub>", "\\sigma_{s, tot}^{lt+st}");
            _arrayVariable[882] = new DependentValue(Units.RSTRESS, "&#963;<sub>s</sub><sup>st</sup><sub>lt</sub>", "\\sigma_{s, lt}^{st}");
            _arrayVariable[883] = new DependentValue(Units.RSTRESS, "&#963;<sub>s</sub><sup>st</sup><sub>tot</sub>", "\\sigma_{s, tot}^{st}");
            _arrayVariable[884] = new DependentValue(Units.RSTRESS, "&#963;<sub>s</sub><sup>lt</sup><sub>lt</sub>", "\\sigma_{s, lt}^{lt}");
            // Slot 885 uses COEFF; from 886 onward most entries use LDEFLECTION.
            _arrayVariable[885] = new DependentValue(Units.COEFF, "&#966;<sub>(t,tref)</sub>", "\\varphi_{(t,t_{ref})}");
            // Slots 886 to 932 are written in index order. Every one uses LDEFLECTION except the
            // COEFF entries 889 to 892, 900, 907 and 908, and the LSTRUCT entry 899.
            _arrayVariable[886] = new DependentValue(Units.LDEFLECTION, "u<sub>G,rel</sub>", "u_{G,rel}");
            _arrayVariable[887] = new DependentValue(Units.LDEFLECTION, "u<sub>tot,rel</sub>", "u_{tot,rel}");
            _arrayVariable[888] = new DependentValue(Units.LDEFLECTION, "u<sub>long,rel</sub>", "u_{long,rel}");
            _arrayVariable[889] = new DependentValue(Units.COEFF, "k<sub>st,G</sub>", "k_{st,G}");
            _arrayVariable[890] = new DependentValue(Units.COEFF, "k<sub>st,tot</sub>", "k_{st,tot}");
            _arrayVariable[891] = new DependentValue(Units.COEFF, "k<sub>st,lt</sub>", "k_{st,lt}");
            _arrayVariable[892] = new DependentValue(Units.COEFF, "k<sub>lt,lt</sub>", "k_{lt,lt}");
            _arrayVariable[893] = new DependentValue(Units.LDEFLECTION, "w<sub>1</sub>", "w_{1}");
            _arrayVariable[894] = new DependentValue(Units.LDEFLECTION, "&#948;<sub>short</sub>", "\\delta_{short}");
            _arrayVariable[895] = new DependentValue(Units.LDEFLECTION, "&#948;<sub>creep</sub>", "\\delta_{creep}");
            _arrayVariable[896] = new DependentValue(Units.LDEFLECTION, "w<sub>3</sub>", "w_{3}");
            _arrayVariable[897] = new DependentValue(Units.LDEFLECTION, "w<sub>tot</sub>", "w_{tot}");
            _arrayVariable[898] = new DependentValue(Units.LDEFLECTION, "w<sub>lim</sub>", "w_{lim}");
            _arrayVariable[899] = new DependentValue(Units.LSTRUCT, "L", "L");
            _arrayVariable[900] = new DependentValue(Units.COEFF, "n", "n");
            _arrayVariable[901] = new DependentValue(Units.LDEFLECTION, "u<sub>G</sub>", "u_{G}");
            _arrayVariable[902] = new DependentValue(Units.LDEFLECTION, "u<sub>long</sub>", "u_{long}");
            _arrayVariable[903] = new DependentValue(Units.LDEFLECTION, "u<sub>tot,char,rel</sub>", "u_{tot,char,rel}");
            _arrayVariable[904] = new DependentValue(Units.LDEFLECTION, "u<sub>tot,char</sub>", "u_{tot,char}");
            _arrayVariable[905] = new DependentValue(Units.LDEFLECTION, "u<sub>tot,freq,rel</sub>", "u_{tot,freq,rel}");
            _arrayVariable[906] = new DependentValue(Units.LDEFLECTION, "u<sub>tot,freq</sub>", "u_{tot,freq}");
            _arrayVariable[907] = new DependentValue(Units.COEFF, "k<sub>st,tot,char</sub>", "k_{st,tot,char}");
            _arrayVariable[908] = new DependentValue(Units.COEFF, "k<sub>st,tot,freq</sub>", "k_{st,tot,freq}");
            _arrayVariable[909] = new DependentValue(Units.LDEFLECTION, "w<sub>c</sub>", "w_{c}");
            // HTML joins the factors with a character reference for a dot, and LaTeX uses a dot
            // command with spaces around it so each command name ends before the next letter.
            _arrayVariable[910] = new DependentValue(Units.LDEFLECTION, "k<sub>I</sub>&#183;k<sub>sd</sub>&#183;l&#183;e<sub>cs</sub>", "k_I \\cdot k_{sd} \\cdot l \\cdot e_{cs}");
            _arrayVariable[911] = new DependentValue(Units.LDEFLECTION, "w<sub>1,rel</sub>", "w_{1,rel}");
            _arrayVariable[912] = new DependentValue(Units.LDEFLECTION, "w<sub>1</sub>", "w_{1}");
            _arrayVariable[913] = new DependentValue(Units.LDEFLECTION, "w<sub>2,rel</sub>", "w_{2,rel}");
            _arrayVariable[914] = new DependentValue(Units.LDEFLECTION, "w<sub>2</sub>", "w_{2}");
            _arrayVariable[915] = new DependentValue(Units.LDEFLECTION, "w<sub>3,char,rel</sub>", "w_{3,char,rel}");
            _arrayVariable[916] = new DependentValue(Units.LDEFLECTION, "w<sub>3,char</sub>", "w_{3,char}");
            _arrayVariable[917] = new DependentValue(Units.LDEFLECTION, "w<sub>3,freq,rel</sub>", "w_{3,freq,rel}");
            _arrayVariable[918] = new DependentValue(Units.LDEFLECTION, "w<sub>3,freq</sub>", "w_{3,freq}");
            _arrayVariable[919] = new DependentValue(Units.LDEFLECTION, "w<sub>tot,char,rel</sub>", "w_{tot,char,rel}");
            _arrayVariable[920] = new DependentValue(Units.LDEFLECTION, "w<sub>tot,char</sub>", "w_{tot,char}");
            _arrayVariable[921] = new DependentValue(Units.LDEFLECTION, "w<sub>tot,freq,rel</sub>", "w_{tot,freq,rel}");
            _arrayVariable[922] = new DependentValue(Units.LDEFLECTION, "w<sub>tot,freq</sub>", "w_{tot,freq}");
            _arrayVariable[923] = new DependentValue(Units.LDEFLECTION, "w<sub>max,char,rel</sub>", "w_{max,char,rel}");
            _arrayVariable[924] = new DependentValue(Units.LDEFLECTION, "w<sub>max,char</sub>", "w_{max,char}");
            _arrayVariable[925] = new DependentValue(Units.LDEFLECTION, "w<sub>max,freq,rel</sub>", "w_{max,freq,rel}");
            _arrayVariable[926] = new DependentValue(Units.LDEFLECTION, "w<sub>max,freq</sub>", "w_{max,freq}");
            _arrayVariable[927] = new DependentValue(Units.LDEFLECTION, "w<sub>2+3,char</sub>", "w_{2+3,char}");
            _arrayVariable[928] = new DependentValue(Units.LDEFLECTION, "w<sub>2+3,freq</sub>", "w_{2+3,freq}");
            _arrayVariable[929] = new DependentValue(Units.LDEFLECTION, "w<sub>1+2+c,qp</sub>", "w_{1+2+c,qp}");
            _arrayVariable[930] = new DependentValue(Units.LDEFLECTION, "w<sub>lim,char</sub>", "w_{lim,char}");
            _arrayVariable[931] = new DependentValue(Units.LDEFLECTION, "w<sub>lim,freq</sub>", "w_{lim,freq}");
            _arrayVariable[932] = new DependentValue(Units.LDEFLECTION, "w<sub>lim,qp</sub>", "w_{lim,qp}");

            // Slots 933 to 936 use COEFF for UC labels; the rel variants follow at 940 to 943 with
            // the same unit, after slots 937 to 939.
            _arrayVariable[933] = new DependentValue(Units.COEFF, "UC<sub>char</sub>", "UC_{char}");
            _arrayVariable[934] = new DependentValue(Units.COEFF, "UC<sub>freq</sub>", "UC_{freq}");
            _arrayVariable[935] = new DependentValue(Units.COEFF, "UC<sub>qp</sub>", "UC_{qp}");
            _arrayVariable[936] = new DependentValue(Units.COEFF, "UC", "UC");

            _arrayVariable[937] = new DependentValue(Units.LDEFLECTION, "w<sub>2+3,char,rel</sub>", "w_{2+3,char,rel}");
            _arrayVariable[938] = new DependentValue(Units.LDEFLECTION, "w<sub>2+3,freq,rel</sub>", "w_{2+3,freq,rel}");
            _arrayVariable[939] = new DependentValue(Units.LDEFLECTION, "w<sub>1+2+c,qp,rel</sub>", "w_{1+2+c,qp,rel}");

            _arrayVariable[940] = new DependentValue(Units.COEFF, "UC<sub>char,rel</sub>", "UC_{char,rel}");
            _arrayVariable[941] = new DependentValue(Units.COEFF, "UC<sub>freq,rel</sub>", "UC_{freq,rel}");
            _arrayVariable[942] = new DependentValue(Units.COEFF, "UC<sub>qp,rel</sub>", "UC_{qp,rel}");
            _arrayVariable[943] = new DependentValue(Units.COEFF, "UC<sub>rel</sub>", "UC_{rel}");

            _arrayVariable[944] = new DependentValue(Units.COEFF, "k<sub>I</sub>", "k_{I}");
            _arrayVariable[945] = new DependentValue(Units.COEFF, "k<sub>s</sub>", "k_{s}");

            // Nested sub tags in HTML match nested subscript groups in LaTeX, and the verbatim
            // literal keeps each backslash single.
            _arrayVariable[946] = new DependentValue(Units.LDEFLECTION, "&#948;<sub>lt,&#949;<sub>cs</sub></sub>", @"\delta_{lt,\varepsilon_{cs}}");
            _arrayVariable[947] = new DependentValue(Units.LCROSSD3, "S<sub>y</sub>", "S_{y}");
            _arrayVariable[948] = new DependentValue(Units.LCROSSD4, "I<sub>y,g</sub>", "I_{y,g}");
            _arrayVariable[949] = new DependentValue(Units.LCROSSD4, "I<sub>y,cr</sub>", "I_{y,cr}");
            _arrayVariable[950] = new DependentValue(Units.STRAIN, "&#949;<sub>cs</sub>", @"\varepsilon_{cs}");
            _arrayVariable[951] = new DependentValue(Units.COEFF, "&#961;<sub>l</sub>", @"\rho_{l}");
            _arrayVariable[952] = new DependentValue(Units.LCROSSD_1, "(1/r)<sub>&#949;<sub>cs</sub></sub>", @"(1/r)_{\varepsilon_{cs}}");
            // Slot 953 is the highest index written in this method. The array length comes from
            // endOf, so endOf must be at least 954: with 954 this write lands in the last slot,
            // and with 953 or less it throws IndexOutOfRangeException and the constructor fails.
            _arrayVariable[953] = new DependentValue(Units.LDEFLECTION, "w<sub>shr</sub>", "w_{shr}");

            // Runs only after every assignment above, so if it reads from the array it finds each
            // entry of this method already in place; moving it higher would let it see slots that
            // are still unset.
            SetReportVariables();
        }

        /// <summary>
        /// Returns the entry for the key, or null when that index was never assigned. A key of endOf
        /// or more throws IndexOutOfRangeException.
        /// </summary>
        public DependentValue Variable(EnumVariable key)
        {
            // Casts the key to int and returns that slot directly, with no further lookup. For
            // example, a key whose integer value is 408 returns the entry whose label came from
            // the Stress abbreviation for the current code.
            return _arrayVariable[(int)key];
        }

        /// <summary>
        /// Builds a new DependentValueHtml on every call from the slot's entry and that entry's
        /// Unit, so repeated calls do not return a cached wrapper.
        /// </summary>
        public DependentValueHtml VariableHtml(EnumVariable key)
        {
            // The slot is read twice, once for the entry and once for its Unit. Unlike Variable,
            // this dereferences the slot, so a slot never assigned in SetVariables fails here with
            // NullReferenceException instead of yielding an empty result.
            return new DependentValueHtml(_arrayVariable[(int)key], _arrayVariable[(int)key].Unit);
        }
    }
}
