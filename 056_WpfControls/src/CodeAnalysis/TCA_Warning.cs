namespace WpfControls.CodeAnalysis {
    // === Typ, um einen Hinweis, eine Warnung, einen Fehler zu speichern
    public class TCA_Warning {

        // === Fehlercode formatieren
        public string Code {
            // The internal code is zero-based but shown one-based with three digits, so code 0
            // reads "W_001" and code 13 reads "W_014". It also indexes Descriptions, so a code
            // above 13 throws.
            get { return "W_" + (_Code + 1).ToString("000") + ": " + Descriptions[_Code]; }
        }

        // === interner Code der Warnung
        private byte _Code { get; set; }

        // === Name der Variablen, die den Fehler verursacht (Nur bei Variablen-bezogenen Warnungen)
        public string VarName { get; set; }

        // === Zeile, in der Warnung erzeugt wird
        public int CodeLine { get; set; }

        // === Meldungstext
        public string Message { get; set; }

        // === Konstruktor
        public TCA_Warning(byte _code, string _VarName, int _CodeLine, string _Message) {
            _Code = _code;
            VarName = _VarName;
            // int.MaxValue arrives from TVarUse_VP.CallLine when a variable from an outer scope
            // has a negative container line. It is stored as 0 so the warning carries no line.
            CodeLine = _CodeLine == int.MaxValue ? 0 : _CodeLine;
            Message = _Message;
        }

        // === Liste mit Beschreibung
        private static string[] Descriptions = new[]
         { Strings.CR_VarNotUsed_Desc                        , // 000
           Strings.CR_VarUsedJustInFunction_Desc             , // 001
           Strings.CR_VarNotInit_Desc                        , // 002
           Strings.CR_VarCondInit_Desc                       , // 003
           Strings.CR_DefinedInValidateInput_Desc            , // 004
           Strings.CR_UseBeforeInit_Desc                     , // 005
           Strings.CR_ChangeGlobalInFunction_Desc            , // 006
           Strings.CR_DefinedInValidateInputAndAssigned_Desc , // 007
           Strings.CR_DefinedInDialog_Desc                   , // 008
           Strings.CR_DefinedInDialogAndAssigned_Desc        , // 009
           Strings.CR_VarAssignedNotUsed_Desc                , // 010
           Strings.CR_VarAssignedUsedJustInLayout_Desc       , // 011
           Strings.CA_ParameterNotUsed_Desc                  , // 012
           Strings.CR_LocalGlobalVar_Desc                    , // 013
         };
    }
}
