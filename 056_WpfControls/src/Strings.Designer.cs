namespace WpfControls
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Strings
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Strings()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("WpfControls.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string AddGroup { get { return ResourceManager.GetString("AddGroup", resourceCulture); } }
        public static string AddTable { get { return ResourceManager.GetString("AddTable", resourceCulture); } }
        public static string AppLimitState { get { return ResourceManager.GetString("AppLimitState", resourceCulture); } }
        public static string AppMaterial { get { return ResourceManager.GetString("AppMaterial", resourceCulture); } }
        public static string Assignment { get { return ResourceManager.GetString("Assignment", resourceCulture); } }
        public static string Author { get { return ResourceManager.GetString("Author", resourceCulture); } }
        public static string BindedNumericResult { get { return ResourceManager.GetString("BindedNumericResult", resourceCulture); } }
        public static string CA_ParameterNotUsed { get { return ResourceManager.GetString("CA_ParameterNotUsed", resourceCulture); } }
        public static string CA_ParameterNotUsed_Desc { get { return ResourceManager.GetString("CA_ParameterNotUsed_Desc", resourceCulture); } }
        public static string CA_RunAnalysis { get { return ResourceManager.GetString("CA_RunAnalysis", resourceCulture); } }
        public static string CA_VarReferences { get { return ResourceManager.GetString("CA_VarReferences", resourceCulture); } }
        public static string CA_Warnings { get { return ResourceManager.GetString("CA_Warnings", resourceCulture); } }
        public static string Code { get { return ResourceManager.GetString("Code", resourceCulture); } }
        public static string Codeline { get { return ResourceManager.GetString("Codeline", resourceCulture); } }
        public static string ColorSchema { get { return ResourceManager.GetString("ColorSchema", resourceCulture); } }
        public static string CompactTree { get { return ResourceManager.GetString("CompactTree", resourceCulture); } }
        public static string CR_ChangeGlobalInFunction { get { return ResourceManager.GetString("CR_ChangeGlobalInFunction", resourceCulture); } }
        public static string CR_ChangeGlobalInFunction_Desc { get { return ResourceManager.GetString("CR_ChangeGlobalInFunction_Desc", resourceCulture); } }
        public static string CR_DefinedInDialog { get { return ResourceManager.GetString("CR_DefinedInDialog", resourceCulture); } }
        public static string CR_DefinedInDialog_Desc { get { return ResourceManager.GetString("CR_DefinedInDialog_Desc", resourceCulture); } }
        public static string CR_DefinedInDialogAndAssigned { get { return ResourceManager.GetString("CR_DefinedInDialogAndAssigned", resourceCulture); } }
        public static string CR_DefinedInDialogAndAssigned_Desc { get { return ResourceManager.GetString("CR_DefinedInDialogAndAssigned_Desc", resourceCulture); } }
        public static string CR_DefinedInValidateInput { get { return ResourceManager.GetString("CR_DefinedInValidateInput", resourceCulture); } }
        public static string CR_DefinedInValidateInput_Desc { get { return ResourceManager.GetString("CR_DefinedInValidateInput_Desc", resourceCulture); } }
        public static string CR_DefinedInValidateInputAndAssigned { get { return ResourceManager.GetString("CR_DefinedInValidateInputAndAssigned", resourceCulture); } }
        public static string CR_DefinedInValidateInputAndAssigned_Desc { get { return ResourceManager.GetString("CR_DefinedInValidateInputAndAssigned_Desc", resourceCulture); } }
        public static string CR_LocalGlobalVar { get { return ResourceManager.GetString("CR_LocalGlobalVar", resourceCulture); } }
        public static string CR_LocalGlobalVar_Desc { get { return ResourceManager.GetString("CR_LocalGlobalVar_Desc", resourceCulture); } }
        public static string CR_UseBeforeInit { get { return ResourceManager.GetString("CR_UseBeforeInit", resourceCulture); } }
        public static string CR_UseBeforeInit_Desc { get { return ResourceManager.GetString("CR_UseBeforeInit_Desc", resourceCulture); } }
        public static string CR_VarAssignedNotUsed { get { return ResourceManager.GetString("CR_VarAssignedNotUsed", resourceCulture); } }
        public static string CR_VarAssignedNotUsed_Desc { get { return ResourceManager.GetString("CR_VarAssignedNotUsed_Desc", resourceCulture); } }
        public static string CR_VarAssignedUsedJustInLayout { get { return ResourceManager.GetString("CR_VarAssignedUsedJustInLayout", resourceCulture); } }
        public static string CR_VarAssignedUsedJustInLayout_Desc { get { return ResourceManager.GetString("CR_VarAssignedUsedJustInLayout_Desc", resourceCulture); } }
        public static string CR_VarCondInit { get { return ResourceManager.GetString("CR_VarCondInit", resourceCulture); } }
        public static string CR_VarCondInit_Desc { get { return ResourceManager.GetString("CR_VarCondInit_Desc", resourceCulture); } }
        public static string CR_VarNotInit { get { return ResourceManager.GetString("CR_VarNotInit", resourceCulture); } }
        public static string CR_VarNotInit_Desc { get { return ResourceManager.GetString("CR_VarNotInit_Desc", resourceCulture); } }
        public static string CR_VarNotUsed { get { return ResourceManager.GetString("CR_VarNotUsed", resourceCulture); } }
        public static string CR_VarNotUsed_Desc { get { return ResourceManager.GetString("CR_VarNotUsed_Desc", resourceCulture); } }
        public static string CR_VarUsedJustInFunction { get { return ResourceManager.GetString("CR_VarUsedJustInFunction", resourceCulture); } }
        public static string CR_VarUsedJustInFunction_Desc { get { return ResourceManager.GetString("CR_VarUsedJustInFunction_Desc", resourceCulture); } }
        public static string DialogFilter { get { return ResourceManager.GetString("DialogFilter", resourceCulture); } }
        public static string DocURL { get { return ResourceManager.GetString("DocURL", resourceCulture); } }
        public static string DrawDirection { get { return ResourceManager.GetString("DrawDirection", resourceCulture); } }
        public static string DrawingGroups { get { return ResourceManager.GetString("DrawingGroups", resourceCulture); } }
        public static string DrawLimitMaxDim { get { return ResourceManager.GetString("DrawLimitMaxDim", resourceCulture); } }
        public static string DrawLimitMinDim { get { return ResourceManager.GetString("DrawLimitMinDim", resourceCulture); } }
        public static string DrawStyle { get { return ResourceManager.GetString("DrawStyle", resourceCulture); } }
        public static string ElementType { get { return ResourceManager.GetString("ElementType", resourceCulture); } }
        public static string Errors { get { return ResourceManager.GetString("Errors", resourceCulture); } }
        public static string ErrorSummary { get { return ResourceManager.GetString("ErrorSummary", resourceCulture); } }
        public static string ESAUnit { get { return ResourceManager.GetString("ESAUnit", resourceCulture); } }
        public static string EWN_OpenDialog_Filter { get { return ResourceManager.GetString("EWN_OpenDialog_Filter", resourceCulture); } }
        public static string EWN_Source { get { return ResourceManager.GetString("EWN_Source", resourceCulture); } }
        public static string Extreme { get { return ResourceManager.GetString("Extreme", resourceCulture); } }
        public static string Filter { get { return ResourceManager.GetString("Filter", resourceCulture); } }
        public static string Find { get { return ResourceManager.GetString("Find", resourceCulture); } }
        public static string FormName { get { return ResourceManager.GetString("FormName", resourceCulture); } }
        public static string FormDescription { get { return ResourceManager.GetString("FormDescription", resourceCulture); } }
        public static string FormVersion { get { return ResourceManager.GetString("FormVersion", resourceCulture); } }
        public static string FullTree { get { return ResourceManager.GetString("FullTree", resourceCulture); } }
        public static string GroupName { get { return ResourceManager.GetString("GroupName", resourceCulture); } }
        public static string GroupVisible { get { return ResourceManager.GetString("GroupVisible", resourceCulture); } }
        public static string GUID { get { return ResourceManager.GetString("GUID", resourceCulture); } }
        public static string IsNordevanModifier { get { return ResourceManager.GetString("IsNordevanModifier", resourceCulture); } }
        public static string LabelOrientation { get { return ResourceManager.GetString("LabelOrientation", resourceCulture); } }
        public static string LicenseID { get { return ResourceManager.GetString("LicenseID", resourceCulture); } }
        public static string ListOfCLCs { get { return ResourceManager.GetString("ListOfCLCs", resourceCulture); } }
        public static string LoadFromFile { get { return ResourceManager.GetString("LoadFromFile", resourceCulture); } }
        public static string Message { get { return ResourceManager.GetString("Message", resourceCulture); } }
        public static string Name { get { return ResourceManager.GetString("Name", resourceCulture); } }
        public static string NormCode { get { return ResourceManager.GetString("NormCode", resourceCulture); } }
        public static string OutputTables { get { return ResourceManager.GetString("OutputTables", resourceCulture); } }
        public static string PluginName_OpenDialog_Filter { get { return ResourceManager.GetString("PluginName_OpenDialog_Filter", resourceCulture); } }
        public static string Recompile { get { return ResourceManager.GetString("Recompile", resourceCulture); } }
        public static string RemoveGroup { get { return ResourceManager.GetString("RemoveGroup", resourceCulture); } }
        public static string RemoveTable { get { return ResourceManager.GetString("RemoveTable", resourceCulture); } }
        public static string ResultGroups { get { return ResourceManager.GetString("ResultGroups", resourceCulture); } }
        public static string ResultProperties_Numeric { get { return ResourceManager.GetString("ResultProperties_Numeric", resourceCulture); } }
        public static string ResultProperties_String { get { return ResourceManager.GetString("ResultProperties_String", resourceCulture); } }
        public static string ResultTables { get { return ResourceManager.GetString("ResultTables", resourceCulture); } }
        public static string ReverseAxis { get { return ResourceManager.GetString("ReverseAxis", resourceCulture); } }
        public static string SaveToFile { get { return ResourceManager.GetString("SaveToFile", resourceCulture); } }
        public static string SubCombis { get { return ResourceManager.GetString("SubCombis", resourceCulture); } }
        public static string SummaryView { get { return ResourceManager.GetString("SummaryView", resourceCulture); } }
        public static string Tab_DrawGroups { get { return ResourceManager.GetString("Tab_DrawGroups", resourceCulture); } }
        public static string Tab_General { get { return ResourceManager.GetString("Tab_General", resourceCulture); } }
        public static string Tab_ResGroups { get { return ResourceManager.GetString("Tab_ResGroups", resourceCulture); } }
        public static string Tab_ResVars { get { return ResourceManager.GetString("Tab_ResVars", resourceCulture); } }
        public static string Tab_Tables { get { return ResourceManager.GetString("Tab_Tables", resourceCulture); } }
        public static string TreeView { get { return ResourceManager.GetString("TreeView", resourceCulture); } }
        public static string Unit { get { return ResourceManager.GetString("Unit", resourceCulture); } }
        public static string Update { get { return ResourceManager.GetString("Update", resourceCulture); } }
        public static string VarName { get { return ResourceManager.GetString("VarName", resourceCulture); } }
        public static string VarType { get { return ResourceManager.GetString("VarType", resourceCulture); } }
        public static string ViewMode { get { return ResourceManager.GetString("ViewMode", resourceCulture); } }
    }
}
