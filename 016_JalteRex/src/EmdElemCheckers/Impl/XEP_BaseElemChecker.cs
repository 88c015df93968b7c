/*
 * Validates a parsed emd element against an expected name or list of allowed names, a required
 * attribute count and a set of required attribute names, and builds a localized error message for
 * the first rule that fails. CheckElem runs the checks in a fixed order: null element, then name,
 * then attribute count, then each essential attribute. Because of that order, a name mismatch is
 * reported before any attribute problem. Each message opens with a cached header naming FileName
 * and ends with the element's own serialized text. Callers set FileName and Name or Names, and
 * register required attributes with AddAttNameEssential, before calling CheckElem.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using PrideLor.Exceptions;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using JalteRex.ResTrans;

namespace JalteRex.EmdElemCheckers.Impl
{
    internal class XEP_BaseElemChecker : IXEP_ElemChecker
    {
        private const string c_exclamationTag = "!";
        private const string c_doubleDotTag = ": ";

        /// <summary>
        /// Cached header for every error message; null means it must be rebuilt from FileName on
        /// next use.
        /// </summary>
        private string m_errorStart;

        /// <summary>
        /// Attribute names every checked element must carry; its count also serves as the expected
        /// attribute count, and duplicates are kept and counted twice.
        /// </summary>
        private readonly List<string> m_attNamesEssential;

        //public Constructor
        public XEP_BaseElemChecker()
        {
            FileName = string.Empty;
            Name = string.Empty;
            m_errorStart = null;
            Names = null;

            m_attNamesEssential = new List<string>();
        }

        //Properties
        public string FileName { get; set; }

        public string Name { get; set; }

        public List<string> Names { get; set; }

        /// <summary>
        /// Builds the header lazily on first read and reuses it for the rest of one CheckElem run.
        /// </summary>
        private string ErrorStart
        {
            get
            {
                if (m_errorStart == null)
                {
                    m_errorStart = GetErrorStart();
                }

                return m_errorStart;
            }

            set => m_errorStart = value;
        }

        //public Methods
        public void AddAttNameEssential(params string[] attNames)
        {
            foreach (var attName in attNames)
            {
                m_attNamesEssential.Add(attName);
            }
        }

        public void CheckElem(IXEP_EmdElement elem)
        {
            // The message builder is passed as a delegate, so the text is not composed up front.
            XEP_Exceptions.CheckNullLazy<ArgumentException>(GetErrorElemNull, elem);

            // A null or empty Names list falls back to the single Name, because null?.Count gives
            // null, which is not greater than 0.
            if (Names?.Count > 0)
            {
                CheckElemNames(elem);
            }
            else
            {
                CheckElemName(elem);
            }

            CheckElemAttCount(elem);
            CheckAttributes(elem);

            // Clears the cached header so a later run picks up a changed FileName.
            ErrorStart = null;
        }

        //protected methods
        protected virtual bool CheckElementCount(IXEP_EmdElement elem)
        {
            return GetAttCount() > elem.AttHelp.Count;
        }

        protected void CheckAttributes(IXEP_EmdElement elem)
        {
            foreach (var attName in m_attNamesEssential)
            {
                CheckError4Attribute(elem, attName);
            }
        }

        protected int GetAttCount()
        {
            return m_attNamesEssential.Count;
        }

        //private Methods
        private void CheckElemName(IXEP_EmdElement elem)
        {
            if (elem.Name != Name)
            {
                string errorMsg = GetError4ElemName(elem.Name);
                errorMsg += GetElemContent(elem);

                // Passes a true condition so CheckBool reports the composed message as an
                // ArgumentException.
                XEP_Exceptions.CheckBool<ArgumentException>(errorMsg, true);
            }
        }

        private void CheckElemNames(IXEP_EmdElement elem)
        {
            bool isFound = false;

            foreach (var name in Names)
            {
                if (elem.Name == name)
                {
                    isFound = true;
                    break;
                }
            }

            if (!isFound)
            {
                string errorMsg = GetError4ElemName(elem.Name);
                errorMsg += GetElemContent(elem);

                XEP_Exceptions.CheckBool<ArgumentException>(errorMsg, true);
            }
        }

        private void CheckElemAttCount(IXEP_EmdElement elem)
        {
            if (CheckElementCount(elem))
            {
                string errorMsg = GetError4ElemAttCount(elem.AttHelp.Count);
                errorMsg += GetElemContent(elem);

                XEP_Exceptions.CheckBool<ArgumentException>(errorMsg, true);
            }
        }

        /// <summary>
        /// Lists the expected and actual counts, then each essential attribute name on its own
        /// line, so the reader sees what the element must contain.
        /// </summary>
        private string GetError4ElemAttCount(int attCount)
        {
            string errorMsg = ErrorStart + GetError4AttCount(attCount);
            errorMsg += Environment.NewLine;

            errorMsg += Resources.EmdFile_Error_NeccesaryAtributes;
            errorMsg += c_doubleDotTag;
            errorMsg += Environment.NewLine;

            foreach (var attName in m_attNamesEssential)
            {
                errorMsg += attName;
                errorMsg += Environment.NewLine;
            }

            return errorMsg;
        }

        private string GetError4ElemName(string elemName)
        {
            return ErrorStart + GetError4Name(elemName);
        }

        private string GetErrorElemNull()
        {
            return ErrorStart + Resources.EmdFile_Error_ElementIsNull;
        }

        /// <summary>
        /// The header is a leading newline, then the localized words around FileName in quotes,
        /// then a trailing newline.
        /// </summary>
        private string GetErrorStart()
        {
            return Environment.NewLine + string.Format("{0} {1} emd {2}: \"{3}\" {4}", 
                Resources.EmdFile_Error_Error, Resources.EmdFile_Error_in, Resources.EmdFile_Error_file,
                FileName, Resources.EmdFile_Error_structure) + Environment.NewLine;
        }

        private string GetError4Name(string actual)
        {
            return Resources.EmdFile_Error_InvalidName + c_exclamationTag + Environment.NewLine +
                   Resources.EmdFile_Error_Expected + c_doubleDotTag + Name + Environment.NewLine + Resources.EmdFile_Error_Actual + c_doubleDotTag +
                   actual + Environment.NewLine;
        }

        private string GetError4AttCount(int count)
        {
            return Resources.EmdFile_Error_InvalidAttCount + c_exclamationTag + Environment.NewLine +
                   Resources.EmdFile_Error_Expected + c_doubleDotTag +
                   GetAttCount() + Environment.NewLine + Resources.EmdFile_Error_Actual + c_doubleDotTag + count +
                   Environment.NewLine;
        }

        private string GetError4NoAtt(string attName, string elemName)
        {
            return Resources.EmdFile_Error_NoAttribute + c_exclamationTag + Environment.NewLine + 
                Resources.EmdFile_ElemName + c_doubleDotTag + elemName + Environment.NewLine +
                Resources.EmdFile_Error_AttributeName + c_doubleDotTag + attName + Environment.NewLine;
        }

        private void CheckError4Attribute(IXEP_EmdElement elem, string attName)
        {
            if (elem.GetAttribute(attName) == null)
            {
                string errorMsg = ErrorStart + GetError4NoAtt(attName, elem.Name);
                errorMsg += GetElemContent(elem);

                XEP_Exceptions.CheckBool<ArgumentException>(errorMsg, true);
            }
        }

        /// <summary>
        /// Serializes the element into an in-memory writer with a fresh indentation getter, so each
        /// error shows the element as it would be written out.
        /// </summary>
        private string GetElemContent(IXEP_EmdElement elem)
        {
            string result = Resources.EmdElem_ActualContentOfElem;

            StringBuilder stringBuilder = new StringBuilder();
            StringWriter writer = new StringWriter(stringBuilder);

            elem.Save(writer, XEP_EmdFactory.CreateEmdIntendationGetter());

            result += stringBuilder.ToString();
            result += Environment.NewLine;

            return result;
        }
    }
}
