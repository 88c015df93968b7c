/*
 * Leaf item whose short path keeps the shortened folder part from the base class but ends in the
 * full-length Name.
 */
using System;

namespace XEP_NewProject.Model
{
    /// <summary>
    /// Item v adresari
    /// </summary>
    public class FileItem : DirectoryItem
    {
        /// <summary>
        /// Short path
        /// </summary>
        public override string ShortPath
        {
            get
            {                
                string shortPath = base.ShortPath;
                int pos = shortPath.LastIndexOf("\\");
                if(pos > 0)
                {
                    // For example, C:\PROGRA~1\REPORT~1.TXT with Name "Report 2.txt" gives
                    // C:\PROGRA~1\Report 2.txt.
                    shortPath = shortPath.Substring(0, pos+1);
                }
                
                return shortPath + Name; 
            }
        }
    }
}
