/*
 * Base node for the directory trees. It holds name, path, last-write time and size, and raises a
 * change notification from each setter. ShortPath turns the stored path into its Win32 short form
 * through GetShortPathName. Expansion state is per item, while the ExpandAll cascade flag and
 * DisableExpanding are static and shared by every node. The ExpandAll and ColapseAll overrides
 * here do nothing; DirectoryItem gives them behaviour.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Tortetra.Win32.IO;
using XEP_Common;

namespace XEP_NewProject.Model
{
    /// <summary>
    /// Item v adresari
    /// </summary>
    public class Item : NotifyPropertyChangedImpl
    {
        /// <summary>
        /// Rozexpadovani vsech podpolozek
        /// </summary>
        protected static bool _expadnAllSubItems;

        /// <summary>
        /// Nazev
        /// </summary>
        private string _name;

        /// <summary>
        /// Cesta
        /// </summary>
        private string _path;

        /// <summary>
        /// Last change time
        /// </summary>
        private DateTime _dateTime;

        /// <summary>
        /// Velikost
        /// </summary>
        private long _size;

        /// <summary>
        /// expanded = TRUE
        /// </summary>
        protected bool _isExpanded = false;

        /// <summary>
        /// Win32 import used only by ShortPath. It writes the short form into the supplied
        /// StringBuilder, up to the given length.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName(
    [MarshalAs(UnmanagedType.LPTStr)] string path,
    [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath,
    int shortPathLength);

        /// <summary>
        /// Disable expanding
        /// </summary>
        public static bool DisableExpanding { get; set; }

        /// <summary>
        ///     Nazev
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }

        /// <summary>
        ///     Cesta
        /// </summary>
        public virtual string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
                NotifyPropertyChanged("Path");
            }
        }

        /// <summary>
        /// Short path
        /// </summary>
        public virtual string ShortPath
        {
            // Runs on every read. The stored path goes through GetLongPath before the API call,
            // and the result is read from a 260-character buffer.
            get
            {
                string pathLong = Tortetra.Win32.IO.Path.GetLongPath(_path);
                StringBuilder sb = new StringBuilder(260);
                GetShortPathName(pathLong, sb, sb.Capacity);
                string res = sb.ToString();
                // When the result begins with the \\?\ prefix, the first four characters are cut
                // off. For example, \\?\C:\PROGRA~1 becomes C:\PROGRA~1. Any other result is
                // returned unchanged.
                if(res.IndexOf("\\\\?\\") != 0)
                {
                    return res;
                }
                return res.Substring(4, res.Length-4);
            }
        }

        /// <summary>
        /// Time of last change
        /// </summary>
        public DateTime DateTime
        {
            get 
            { 
                return _dateTime;
            }
            set
            {
                _dateTime = value;
                NotifyPropertyChanged("DateTime");
            }
        }

        /// <summary>
        /// Velikost
        /// </summary>
        public long Size
        {
            get 
            { 
                return _size;
            }
            set
            {
                _size = value;
                NotifyPropertyChanged("Size");
            }
        }

        /// <summary>
        ///     Rozexpadovani
        /// </summary>
        public virtual bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                // Only the base behaviour. DirectoryItem overrides this setter to add
                // DisableExpanding and the cascade to children.
                _isExpanded = value;
                NotifyPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Rozexpadovani vseho
        /// </summary>
        public virtual void ExpandAll()
        {
        }
       /// <summary>
        /// Zavreni
        /// </summary>
        public virtual void ColapseAll()
        {
        }
    }
}
