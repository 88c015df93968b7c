using System.IO;
using PrideLor.ParseHelp;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.General.Impl
{
    /// <summary>
    /// Structure of Document
    /// </summary>
    public class XEP_EmdDocument : IXEP_EmdDocument
    {
        /// <summary>
        /// emd reader
        /// </summary>
        private readonly IXEP_EmdFileReader m_emdReader;

        /// <summary>
        /// default constructor
        /// </summary>
        public XEP_EmdDocument()
        {
            // One reader per document, reused by every Load call.
            m_emdReader = XEP_EmdFactory.CreateEmdFileReader();
        }

        /// <summary>
        /// gets/sets the root element
        /// </summary>
        public IXEP_EmdElement Root { get; set; }

        /// <summary>
        /// load the info from file
        /// </summary>
        /// <param name="stream">file stream</param>
        public void Load(Stream stream)
        {
            // Disposing the StreamReader also closes the caller's stream.
            using (var reader = new StreamReader(stream))
            {
                m_emdReader.Read(reader);
            }         
            // The element tree is built only after reading has finished.
            Root = m_emdReader.Root.CreateEmdElement();
        }

        /// <summary>
        /// save the document structure into file
        /// </summary>
        /// <param name="stream">file stream</param>
        public void Save(Stream stream)
        {
            // Save needs Root to be set, either by Load or by assignment. Disposing the writer
            // flushes the output and closes the stream.
            using ( var writer = new StreamWriter(stream))
            {
                // A root named "Root" is only a container. Just its children are written.
                if (Root.Name == "Root")
                {
                    //write elements ignoring root node
                    foreach (IXEP_EmdElement element in Root.Elements)
                    {
                        // Each top-level element gets its own indentation getter, so all of them
                        // start at the same depth.
                        IXEP_EmdIntendationGetter intendation = XEP_EmdFactory.CreateEmdIntendationGetter();
                        element.Save(writer, intendation);
                    }
                }
                else
                {
                    //write elements including root node
                    IXEP_EmdIntendationGetter intendation = XEP_EmdFactory.CreateEmdIntendationGetter();
                    Root.Save(writer, intendation);
                }
            }
        }

      }
}
