using System;
using System.Text;
using System.Linq;
using System.Xml;

namespace SolverMc
{
    /// <summary>
    /// A single static document backs every reader method, so only one file can be open at a time
    /// and calls from several threads share it.
    /// </summary>
    [Serializable]
    public class XmlReader
    {
        private static XmlNode xDocument;

        /// <summary>
        /// Otevření xml souboru
        /// </summary>
        /// <param name="filePath">cesta k souboru</param>
        public unsafe static void DocumentOpen(string filePath, int* error)
        {
            *error = 0;

            try
            {
                XmlDocument xDoc = new XmlDocument();
                // Setting the resolver to null stops the load from fetching external DTDs or
                // entities that the input file refers to.
                xDoc.XmlResolver = null;
                xDoc.Load(filePath);
                // The root element is kept, and every XPath below is evaluated relative to it.
                xDocument = xDoc.DocumentElement;
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// Zavření xml souboru
        /// </summary>
        public unsafe static void DocumentClose(int* error)
        {
            *error = 0;
            try
            {
                if (xDocument != null)
                {
                    // This only empties the root's children and attributes, and the reference
                    // stays set. Reader calls made after closing therefore match nothing and
                    // report error 1, because SelectSingleNode returns null.
                    xDocument.RemoveAll();
                }
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// Pročte jeden uzel xml souboru obsahující znakový řetězec
        /// </summary>
        /// <param name="xPath">řetěžec pro vyhledání uzlu s požadovanou hodnotou</param>
        /// <param name="nodeCharacter">hledaná hodnota z daného uzlu</param>
        public unsafe static void GetNodeCharacter(string xPath, byte* nodeCharacter, int* error)
        {
            // The caller's buffer must hold at least 512 bytes. Longer text is truncated to that
            // length without reporting an error.
            int arraySize = 512;
            *error = 0;
            try
            {
                // When no node matches, InnerText throws a null reference exception, which becomes
                // error 1.
                string strCharacter = xDocument.SelectSingleNode(xPath).InnerText.ToString();
                // ASCII encoding turns each non-ASCII character into one '?' byte, so the byte
                // count equals the string length.
                byte[] arrByte = Encoding.ASCII.GetBytes(strCharacter);
                int lenght = strCharacter.Length;
                lenght = Math.Min(lenght, arraySize);
                // No terminating zero is written. The caller has to clear the buffer first, or
                // bytes left over from a longer earlier value remain after the new text.
                for (int i = 0; i < lenght; i++)
                {
                    nodeCharacter[i] = arrByte[i];
                }
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// Pročte jeden uzel xml souboru obsahující integer
        /// </summary>
        /// <param name="xPath">řetěžec pro vyhledání uzlu s požadovanou hodnotou</param>
        /// <param name="nodeInteger">hledaná hodnota z daného uzlu</param>
        public unsafe static void GetNodeInteger(string xPath, int* nodeInteger, int* error)
        {
            *nodeInteger = 0;
            *error = 0;
            try
            {
                XmlNode xNode;
                // A missing node or text that is not an integer throws, and the output stays 0
                // with error 1.
                xNode = xDocument.SelectSingleNode(xPath);
                *nodeInteger = Convert.ToInt32(xNode.InnerText);
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// Pročte jeden uzel xml souboru obsahující pole realných hodnot oddělených zadaným znakem
        /// </summary>
        /// <param name="xPath">řetěžec pro vyhledání uzlu s požadovanou hodnotou</param>
        /// <param name="separator">oddělovací znak</param>
        /// <param name="nodeRealArrayCount">počet načtených hodnot z daného uzlu</param>
        public unsafe static void GetNodeRealArrayCount(string xPath, string separator, int* nodeRealArrayCount, int* error)
        {
            *nodeRealArrayCount = 0;
            *error = 0;
            try
            {
                // Every character of the separator string counts as a separator on its own. For
                // example ";," splits "1;2,,3" into 3 values.
                var separators = separator.ToCharArray();
                // Empty entries are dropped, so repeated separators are not counted. The entries
                // are counted but never parsed as numbers.
                string[] strBuf = xDocument.SelectSingleNode(xPath).InnerText.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                *nodeRealArrayCount = strBuf.Length;
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// Zjistí počet uzlů xml souboru odpovídajících výrazu
        /// </summary>
        /// <param name="xPath">řetěžec pro vyhledání daného uzlu</param>
        /// <param name="nodesCount">vrátí počet uzlů daného typu</param>
        public unsafe static void GetNodesCount(string xPath, int* nodesCount, int* error)
        {
            *nodesCount = 0;
            *error = 0;
            try
            {
                XmlNodeList xNodes;
                // A path that matches nothing gives 0 without an error. Only an invalid expression
                // or a document that was never opened gives error 1.
                xNodes = xDocument.SelectNodes(xPath);
                *nodesCount = xNodes.Count;
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// Pročte jeden uzel xml souboru obsahující reálné číslo (s desetinnou tečkou)
        /// </summary>
        public unsafe static void GetNodeReal(string xPath, double* nodeReal, int* error)
        {
            *nodeReal = 0;
            *error = 0;
            try
            {
                *nodeReal = Convert.ToDouble(xDocument.SelectSingleNode(xPath).InnerText, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// Pročte jeden uzel xml souboru obsahující pole reálných hodnot oddělených zadaným znakem; the caller's array
        /// holds as many values as GetNodeRealArrayCount gives.
        /// </summary>
        public unsafe static void GetNodeRealArray(string xPath, string separator, int* nodeRealArrayCount, double* nodeRealArray, int* error)
        {
            *nodeRealArrayCount = 0;
            *error = 0;
            try
            {
                string[] strBuf = xDocument.SelectSingleNode(xPath).InnerText.Split(separator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strBuf.Length; i++)
                    nodeRealArray[i] = Convert.ToDouble(strBuf[i], System.Globalization.CultureInfo.InvariantCulture);
                *nodeRealArrayCount = strBuf.Length;
            }
            catch
            {
                *error = 1;
            }
        }

        /// <summary>
        /// Pročte všechny uzly xml souboru odpovídající výrazu, každý s jedním reálným číslem; the caller's array
        /// holds as many values as GetNodesCount gives.
        /// </summary>
        public unsafe static void GetNodesReal(string xPath, int* nodesRealCount, double* nodesReal, int* error)
        {
            *nodesRealCount = 0;
            *error = 0;
            try
            {
                XmlNodeList xNodes = xDocument.SelectNodes(xPath);
                for (int i = 0; i < xNodes.Count; i++)
                    nodesReal[i] = Convert.ToDouble(xNodes[i].InnerText, System.Globalization.CultureInfo.InvariantCulture);
                *nodesRealCount = xNodes.Count;
            }
            catch
            {
                *error = 1;
            }
        }
    }
}
