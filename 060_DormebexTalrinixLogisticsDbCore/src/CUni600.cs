/*
 * Merges a list of text files into one output file, in list order, and deletes each input once it
 * has been copied. Inputs are queued with AddInFileName, and the overload that takes offsets keeps
 * the queue sorted by deltaX. When WriteSubFiles is set, CreateOutFile also merges side files into
 * output files with the same extension. A side file is one named as an input plus one extra
 * extension.
 */
using System;
using System.IO;
using System.Text;
using System.Data.SqlClient;
using System.Collections;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CUni600: IDisposable
	{
		/// <summary>
		/// Input paths in merge order. CreateOutFile reads them by index, and Dispose empties the
		/// list.
		/// </summary>
		private	ArrayList	m_inFileName;
        /// <summary>
        /// Sorted deltaX values that line up by index with m_inFileName only while every name goes
        /// through the three-argument overload, because the single-argument overload adds nothing
        /// here.
        /// </summary>
        private ArrayList m_deltaX;
        private ArrayList m_deltaY;

        private Encoding m_EncodingUnitechnik;

        private bool m_bWriteSubFiles;
        public bool WriteSubFiles
        {
            get { return m_bWriteSubFiles; }
            set { m_bWriteSubFiles = value; }
        }

		public CUni600( Encoding encodingUnitechnik)
		{
			m_inFileName	= new ArrayList();
            m_deltaX        = new ArrayList();
            m_deltaY        = new ArrayList();
            m_EncodingUnitechnik = encodingUnitechnik;
		}

        #region Disposable methods
        private bool isDisposed=false;
        public void Dispose()
        {
            if(! isDisposed)
            {
                isDisposed=true;
                m_inFileName.Clear();
                GC.SuppressFinalize(this);
            }
        }
        #endregion

        /// <summary>
        /// Inserts the name at the first position whose stored deltaX is greater than or equal to
        /// the new value, and returns that position. Example: with stored [1.0, 3.0], adding 2.0
        /// stops at index 1 and gives [1.0, 2.0, 3.0], while adding 5.0 runs past the end and
        /// appends. An equal value goes before the existing entry.
        /// </summary>
        public int AddInFileName(string inFileName, double deltaX, double deltaY)
        {
            double actDeltaX = 0;
            if (m_deltaX.Count == 0)
            {
                m_deltaX.Add(deltaX);
                return m_inFileName.Add(inFileName);
            }

            int i = 0;
            actDeltaX = (double)m_deltaX[i];
            while (deltaX > actDeltaX)
            {
                i++;
                if (i == m_deltaX.Count)
                {
                    m_deltaX.Add(deltaX);
                    return m_inFileName.Add(inFileName);
                }
                actDeltaX = (double)m_deltaX[i];
            }

            m_deltaX.Insert(i, deltaX);
            m_inFileName.Insert(i, inFileName);
            return i++;
        }

		public int	AddInFileName( string inFileName)
		{
			return m_inFileName.Add( inFileName);
		}

		/// <summary>
		/// If an input cannot be opened, the exception leaves this method with a partial output,
		/// and the inputs merged before it are already deleted. Lines are rewritten one at a time,
		/// so every output line ends with the writer's newline.
		/// </summary>
		public bool	CreateOutFile( string outFileName)
		{
			bool ret = true;

			if (System.IO.File.Exists( outFileName))
			{
				System.IO.File.Delete( outFileName);
			}

			using ( StreamWriter Writer = new StreamWriter( outFileName, false, Encoding.Default))
			{
				ArrayList subExtentions = new ArrayList();
				for ( int i=0; i<m_inFileName.Count; i++)
				{
					string actInFileName	= m_inFileName[i] as string;
					
					using ( StreamReader Reader = new StreamReader( actInFileName, Encoding.Default))
					{
						string Zeile;

						while ((Zeile = Reader.ReadLine()) != null)
						{
							Writer.WriteLine( Zeile );
						}

						Reader.Close();
					}

					System.IO.File.Delete( actInFileName);

                    if (WriteSubFiles)
                    {
                        try
                        {
                            // Side files are looked up only when the path has a backslash after
                            // its first character. The pattern matches the input's full file name
                            // followed by a dot and anything.
                            int pos1 = actInFileName.LastIndexOf('\\');
                            if (pos1 > 0)
                            {
                                string directory = actInFileName.Substring(0, pos1);
                                string fileName = actInFileName.Substring(pos1 + 1) + ".*";
                                string[] files = Directory.GetFiles(directory, fileName);
                                foreach (string subFile in files)
                                {
                                    pos1 = subFile.LastIndexOf('.');
                                    // Keeps only names whose last dot sits right after the input
                                    // name, which means exactly one added extension. For input
                                    // C:\w\p1.uni, C:\w\p1.uni.log qualifies, while
                                    // C:\w\p1.uni.log.bak and the input itself do not.
                                    if (pos1 == actInFileName.Length)
                                    {
                                        string extention = subFile.Substring(pos1);
                                        // The first input's side file with an extension replaces any
                                        // earlier output; later ones with that extension are appended.
                                        bool append = subExtentions.Contains(extention);
                                        if (!append) subExtentions.Add(extention);
                                        using (StreamWriter wri = new StreamWriter(outFileName + extention, append, Encoding.Default))
                                        {
                                            using (StreamReader rea = new StreamReader(actInFileName + extention, Encoding.Default))
                                            {
                                                string zei;

                                                while ((zei = rea.ReadLine()) != null)
                                                {
                                                    wri.WriteLine(zei);
                                                }

                                                rea.Close();
                                            }

                                            File.Delete(actInFileName + extention);

                                            wri.Close();
                                        }
                                    }
                                }
                            }
                        }
                        catch { }
                    }
				}

				Writer.Close();
			}

			return ret;
		}
	}
}
