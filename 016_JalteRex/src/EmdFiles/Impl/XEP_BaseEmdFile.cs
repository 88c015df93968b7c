using System;
using System.Collections.Generic;
using System.IO;
using PrideLor.Exceptions;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Impl;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using JalteRex.ResTrans;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Base of the typed EMD files: holds the loaded document's root element and the element
    /// helpers the typed files read and edit it with. Before the first Load, DocumentRoot is null
    /// and a Save writes the file's own empty root element, e.g. "(:SectionChecks )".
    /// </summary>
    public class XEP_BaseEmdFile : IXEP_BaseEmdFile
    {
        private readonly string m_rootName;

        protected XEP_BaseEmdFile(string rootName)
        {
            m_rootName = rootName;
            DocumentRoot = null;
        }

        protected IXEP_EmdElement DocumentRoot { get; private set; }

        public virtual void Load(Stream stream)
        {
            var document = new XEP_EmdDocument();
            document.Load(stream);
            DocumentRoot = document.Root;
        }

        public virtual void Save(Stream stream)
        {
            if (DocumentRoot == null)
            {
                DocumentRoot = XEP_EmdFactory.CreateEmdElement();
                DocumentRoot.Name = m_rootName;
            }
            var document = new XEP_EmdDocument { Root = DocumentRoot };
            document.Save(stream);
        }

        /// <summary>
        /// The first child of parent that has one of the names, which are alternative names of one
        /// element tried in their order (e.g. "Concrete", "ConcreteSIA"); null when parent is null
        /// or no child has any of them.
        /// </summary>
        public static IXEP_EmdElement GetElement(IXEP_EmdElement parent, params string[] names)
        {
            if (parent == null)
            {
                return null;
            }
            foreach (string name in names)
            {
                IXEP_EmdElement element = parent.Elements.Find(child => child.Name == name);
                if (element != null)
                {
                    return element;
                }
            }
            return null;
        }

        /// <summary>
        /// As GetElement, for callers that expect a missing element or parent.
        /// </summary>
        public static IXEP_EmdElement GetElementNull(IXEP_EmdElement parent, params string[] names)
        {
            return GetElement(parent, names);
        }

        /// <summary>
        /// All children of that name in document order; empty for a null parent.
        /// </summary>
        public static List<IXEP_EmdElement> GetElements(IXEP_EmdElement parent, string name)
        {
            if (parent == null)
            {
                return new List<IXEP_EmdElement>();
            }
            return parent.Elements.FindAll(child => child.Name == name);
        }

        /// <summary>
        /// Puts the element in place of the first child of that name, or adds it as the last child.
        /// </summary>
        public static void SaveElement(IXEP_EmdElement parent, IXEP_EmdElement element, string name)
        {
            XEP_Exceptions.CheckNull<ArgumentNullException>(parent, element);
            int index = parent.Elements.FindIndex(child => child.Name == name);
            if (index < 0)
            {
                parent.Elements.Add(element);
            }
            else
            {
                parent.Elements[index] = element;
            }
        }

        public static void RemoveElements(IXEP_EmdElement parent, string name)
        {
            parent?.Elements.RemoveAll(child => child.Name == name);
        }

        /// <summary>
        /// Throws ArgumentException when an element does not have the expected name.
        /// </summary>
        public static void CheckName(string name, string expectedName)
        {
            XEP_Exceptions.CheckBool<ArgumentException>(Resources.EmdFile_Error_InvalidName + ": " + expectedName + " <> " + name,
                name != expectedName);
        }
    }
}
