/*
 * Replaces a '#' placeholder in a message text with a value, and for integer values can turn an id
 * into a readable label using project files named PrjWorkDir + PrjName plus an extension.
 * SetNumberToText(int) reads the two characters after '#' as a code that selects the kind of id.
 * Codes 9 and 10 format a degree of freedom or read an .Innnn file directly. Node, element and
 * macro ids are refined by SetEsaCorrection or SetRFEMCorrection according to eSystem. Those
 * methods find the elements containing a node in .E1D, .E2D and .E3D, an element's macro in .MTO,
 * coordinates in .XYZ and, for eSystem.ESA, names in .NUMESA.
 */
using System;

using System.Windows.Forms;
using System.IO;

namespace Solver
{
    public class LibNumberToText
    {
        LibSolverStringTable solver_string_table  { get; set; }
        string PrjWorkDir;
        string PrjName;
        string PathNameNoExt;
        eSystem system;
        eLang lang;
        bool isESA;

        public LibNumberToText(
            string p_PrjWorkDir,
            string p_PrjName,
            eSystem p_system,
            eLang p_lang,
            LibSolverStringTable p_solver_string_table)
        {
            PrjWorkDir = p_PrjWorkDir;
            PrjName = p_PrjName;
            // Plain concatenation, so PrjWorkDir has to end with a directory separator for the
            // file names to land inside it.
            PathNameNoExt = PrjWorkDir + PrjName;
            system = p_system;
            lang = p_lang;
            // Fixed at construction from system; the ESA-specific branches below test this flag.
            isESA = system == eSystem.ESA;
            solver_string_table = p_solver_string_table;
        }

        /// <summary>
        /// cte Model in na pozici 86 v souboru .EXT
        /// Model==3 RFEM
        /// Model==5 ESA
        /// </summary>
        /// <param name="PathFileName"></param>
        /// <returns></returns>
        private int GetModel(string PathFileName)
        {
            // Defaults to 3 when the .EXT file is missing; otherwise the Int32 stored at byte
            // offset 86 is returned as is.
            Int32 Model = 3;
            if (File.Exists(PathFileName))
            {
                using (BinaryReader binary_reader_result = new BinaryReader(File.Open(PathFileName, FileMode.Open)))
                {
                    binary_reader_result.BaseStream.Seek(86, SeekOrigin.Begin);
                    Model = binary_reader_result.ReadInt32();
                }
            }
            return Model;
        }

        /// <summary>
        /// cteni souboru XYZ
        /// </summary>
        /// <param name="iNode"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        private void ReadXYZ(int iNode, out double x, out double y, out double z)
        {
            x = 0;
            y = 0;
            z = 0;
            string FileExt = ".XYZ";
            string FileName = PathNameNoExt + FileExt;
            if (File.Exists(FileName))
            {
                using (BinaryReader binary_reader_result = new BinaryReader(File.Open(FileName, FileMode.Open)))
                {
                    try
                    {
                        // The record size depends on the MODEL value from LibGlob.pro, not on the
                        // .EXT value that GetModel reads: "1" or "2" means two doubles per node,
                        // anything else three. Nodes are 1-based, so with three doubles node 5
                        // starts at (5-1)*3*8 = 96 bytes.
                        string model = LibGlob.pro.ReadPRO("MODEL", "3");
                        if (model == "1" || model == "2")
                        {
                            binary_reader_result.BaseStream.Seek((iNode - 1) * 2 * 8, SeekOrigin.Begin);
                            x = binary_reader_result.ReadDouble();
                            y = binary_reader_result.ReadDouble();
                        }
                        else
                        {
                            binary_reader_result.BaseStream.Seek((iNode - 1) * 3 * 8, SeekOrigin.Begin);
                            x = binary_reader_result.ReadDouble();
                            y = binary_reader_result.ReadDouble();
                            z = binary_reader_result.ReadDouble();
                        }
                    }
                    catch (Exception ex)
                    {
                        LibGlob.MessageBoxShowException("Chyba při čtení ze souboru XYZ: ", ex);
                    }
                }
            }
            else
            {
                // When the file is missing, the coordinates stay 0, 0, 0 after the message.
                LibGlob.MessageBoxShowError("File XYZ '" + FileName + "' not found.");
            }
        }

        /// <summary>
        /// cteni souboru E1D nebo E2D nebo E3D
        /// e1d nebo e2d je formatovany text
        /// e3d je binarni soubor
        /// </summary>
        /// <param name="FileExt"></param>
        /// <param name="IndexNode"></param>
        /// <param name="CountNode"></param>
        /// <returns></returns>
        private int ReadE123D(string FileExt, int IndexNode, int CountNode)
        {
            int iEntity = 0;
            string FileName = PathNameNoExt + FileExt;
            if (File.Exists(FileName))
            {
                // All three extensions are read here as binary Int32 records of CountNode node ids
                // each, one record per entity.
                BinaryReader binary_reader = new BinaryReader(File.Open(FileName, FileMode.Open));
                try
                {
                    // Returns the 1-based number of the first record that contains IndexNode.
                    // Example: with CountNode 2 and records (1,2), (2,3), node 3 gives 2, and node
                    // 2 gives 1 because the search stops at the first hit. A missing file or no
                    // hit returns 0.
                    while (binary_reader.BaseStream.Position < binary_reader.BaseStream.Length)
                    {
                        iEntity++;
                        for (int i = 0; i < CountNode; i++)
                        {
                            try
                            {
                                int iNode = binary_reader.ReadInt32();
                                if (iNode == IndexNode)
                                {
                                    return iEntity;
                                }
                            }
                            catch (Exception ex)
                            {
                                LibGlob.MessageBoxShowException("Chyba při čtení ze souboru '" + FileName + "':\n", ex);
                            }
                        }
                    }
                }
                finally
                {
                    if (binary_reader != null)
                    {
                        binary_reader.Dispose();
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// zpracovani jednoho radku souboru MTO
        /// </summary>
        /// <param name="stream_reader"></param>
        /// <param name="iElement1D"></param>
        /// <param name="iElement2D"></param>
        /// <param name="iElement3D"></param>
        /// <param name="iMacro1D"></param>
        /// <param name="iMacro2D"></param>
        /// <param name="iMacro3D"></param>
        /// <returns></returns>
        private bool ReadLineMTO(StreamReader stream_reader,
        Int32 iElement1D, Int32 iElement2D, Int32 iElement3D,
        ref int iMacro1D, ref int iMacro2D, ref int iMacro3D)
        {
            int iMacro;
            int iFrom;
            int iTo;
            string sType;
            // Returns true to keep reading, and false at end of file or on the first matching
            // line.
            string fileLine = stream_reader.ReadLine();
            if (fileLine == null)
            {
                return false;
            }
            // The line layout read here: fields split on spaces, field 0 the macro number, fields
            // 3 and 4 an inclusive element range, field 5 a type letter; fields 1 and 2 are not
            // used. A line with fewer than six fields or non-numeric numbers throws to the
            // caller's catch, which ends the scan.
            string[] fieldStrings = LibMyConvert.AfterSplit(fileLine.Split(' '));
            iMacro = Convert.ToInt32(fieldStrings[0]);
            iFrom = Convert.ToInt32(fieldStrings[3]);
            iTo = Convert.ToInt32(fieldStrings[4]);
            sType = fieldStrings[5];
            switch (sType)
            {
                case "B":
                    if (iFrom <= iElement1D && iElement1D <= iTo)
                    {
                        iMacro1D = iMacro;
                        return false;
                    }
                    break;
                case "G":
                case "Q":
                case "R":
                case "C":
                    if (iFrom <= iElement2D && iElement2D <= iTo)
                    {
                        iMacro2D = iMacro;
                        return false;
                    }
                    break;
                case "D":
                    if (iFrom <= iElement3D && iElement3D <= iTo)
                    {
                        iMacro3D = iMacro;
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// zpracovani souboru MTO
        /// </summary>
        /// <param name="iElement1D"></param>
        /// <param name="iElement2D"></param>
        /// <param name="iElement3D"></param>
        /// <param name="iMacro1D"></param>
        /// <param name="iMacro2D"></param>
        /// <param name="iMacro3D"></param>
        private void ReadMTO(
            Int32 iElement1D, Int32 iElement2D, Int32 iElement3D,
            out int iMacro1D, out int iMacro2D, out int iMacro3D)
        {
            iMacro1D = 0;
            iMacro2D = 0;
            iMacro3D = 0;
            string FileExt = ".MTO";
            string FileName = PathNameNoExt + FileExt;
            // The reader is opened outside the try, so a missing .MTO file throws to the caller
            // instead of showing the message. The outputs start at 0 and stay 0 when no line
            // matches.
            using (StreamReader stream_reader = new StreamReader(FileName, LibMyConvert.GetEncoding(lang)))
            {
                try
                {
                    while (ReadLineMTO(stream_reader, iElement1D, iElement2D, iElement3D, ref iMacro1D, ref iMacro2D, ref iMacro3D)) ;
                }
                catch (Exception ex)
                {
                    LibGlob.MessageBoxShowException("Chyba při čtení ze souboru '" + FileName + "':\n", ex);
                }
            }
        }

        /// <summary>
        /// zpracovani jednoho radku souboru MTO
        /// </summary>
        /// <param name="stream_reader"></param>
        /// <param name="iElement1D"></param>
        /// <param name="iMacro1D"></param>
        /// <returns></returns>
        private bool ReadLineMTO(StreamReader stream_reader, Int32 iElement1D, ref int iMacro1D)
        {
            string fileLine = stream_reader.ReadLine();
            if (fileLine == null)
            {
                return false;
            }
            string[] fieldStrings = LibMyConvert.AfterSplit(fileLine.Split(' '));
            int iMacro = Convert.ToInt32(fieldStrings[0]);
            int iFrom = Convert.ToInt32(fieldStrings[3]);
            int iTo = Convert.ToInt32(fieldStrings[4]);
            string sType = fieldStrings[5];
            // Only B lines are considered; the first one whose range contains iElement1D ends the
            // scan.
            if (sType == "B" && iFrom <= iElement1D && iElement1D <= iTo)
            {
                iMacro1D = iMacro;
                return false;
            }
            return true;
        }

        /// <summary>
        /// zpracovani souboru MTO
        /// </summary>
        /// <param name="iElement1D"></param>
        /// <returns></returns>
        private string GetMacro1DForElement1D(Int32 iElement1D)
        {
            // Returns "0" when no B line matches or the file cannot be parsed.
            string nameMacro1D = "0";
            Int32 iMacro1D = 0;
            string FileExt = ".MTO";
            string FileName = PathNameNoExt + FileExt;
            using (StreamReader stream_reader = new StreamReader(FileName, LibMyConvert.GetEncoding(lang)))
            {

                try
                {
                    while (ReadLineMTO(stream_reader, iElement1D, ref iMacro1D)) ;
                    nameMacro1D = iMacro1D.ToString();
                }
                catch (Exception ex)
                {
                    LibGlob.MessageBoxShowException("Chyba při čtení ze souboru '" + FileName + "':\n", ex);
                }
            }
            return nameMacro1D;
        }

        /// <summary>
        /// zpracovani jednoho radku souboru MTO
        /// </summary>
        /// <param name="stream_reader"></param>
        /// <param name="iElement1D"></param>
        /// <param name="iElement2D"></param>
        /// <param name="iMacro1D"></param>
        /// <param name="iMacro2D"></param>
        /// <returns></returns>
        private bool ReadLineMTO( StreamReader stream_reader,
            Int32 iElement1D, Int32 iElement2D,
            ref int iMacro1D, ref int iMacro2D)
        {
            int iMpodprevhoz = 0;
            string fileLine = stream_reader.ReadLine();
            if (fileLine == null)
            {
                return false;
            }
            string[] fieldStrings = LibMyConvert.AfterSplit(fileLine.Split(' '));
            int iMacro = Convert.ToInt32(fieldStrings[0]);
            int iFrom = Convert.ToInt32(fieldStrings[3]);
            int iTo = Convert.ToInt32(fieldStrings[4]);
            string sType = fieldStrings[5];
            // A matching B line ends the scan, but a matching 2D line returns true and reading
            // goes on. iMacro2D therefore ends as the last matching 2D line before the 1D match or
            // the end of file.
            switch (sType)
            {
                case "B":
                    if (iFrom <= iElement1D && iElement1D <= iTo)
                    {
                        //RFEM nepovilnil vykresleni ESA na RFEM
                        if (isESA)
                        {
                            iMacro1D = iMacro;
                        }
                        else
                        {
                            //protoze RFEM macro nezarazuje
                            iMacro1D = iMacro - iMpodprevhoz;
                        }
                        return false;
                    }
                    break;
                case "G":
                case "Q":
                case "R":
                case "C":
                    if (iFrom <= iElement2D && iElement2D <= iTo)
                    {
                        iMacro2D = iMacro;
                        return true;
                    }
                    break;
            }
            iMpodprevhoz = iMacro;
            return true;
        }

        /// <summary>
        /// zpracovani souboru MTO
        /// </summary>
        /// <param name="iElement1D"></param>
        /// <param name="iElement2D"></param>
        /// <param name="iMacro1D"></param>
        /// <param name="iMacro2D"></param>
        private void ReadMTO(Int32 iElement1D, Int32 iElement2D, out int iMacro1D, out int iMacro2D)
        {
            iMacro1D = 0;
            iMacro2D = 0;
            string FileExt = ".MTO";
            string FileName = PathNameNoExt + FileExt;
            using (StreamReader stream_reader = new StreamReader(FileName, LibMyConvert.GetEncoding(lang)))
            {
                try
                {
                    while (ReadLineMTO(stream_reader, iElement1D, iElement2D, ref iMacro1D, ref iMacro2D)) ;
                }
                catch (Exception ex)
                {
                    LibGlob.MessageBoxShowException("Chyba při čtení ze souboru '" + FileName + "':\n", ex);
                }
            }
        }

        /// <summary>
        /// cteni souboru .Innnn
        /// </summary>
        /// <param name="value"></param>
        /// <param name="strKrizek"></param>
        /// <returns></returns>
        private string ReadInnnn(int value, string strKrizek)
        {
            string lineString = "";
            string sValue = value.ToString();
            // Pads to at least four digits: 7 reads the file ".I0007", while 12345 stays
            // ".I12345".
            while (sValue.Length < 4)
            {
                sValue = "0" + sValue;
            }
            sValue = ".I" + sValue;
            string FileName = PathNameNoExt + sValue;
            if (File.Exists(FileName))
            {
                using (StreamReader stream_reader = new StreamReader(FileName, LibMyConvert.GetEncoding(lang)))
                {
                    try
                    {
                        // Only the first line of the file is used.
                        lineString = stream_reader.ReadLine();
                    }
                    catch (Exception ex)
                    {
                        LibGlob.MessageBoxShowException("Chyba při čtení ze souboru '" + FileName + "':\n", ex);
                    }
                }
                // Only a non-empty first line changes the result: value 7 with first line "Text"
                // gives "7 - Text". Otherwise the incoming strKrizek comes back unchanged.
                if (lineString != null && lineString.Length > 0)
                    strKrizek = value.ToString() + " - " + lineString;
            }
            return strKrizek;
        }

        /// <summary>
        /// nactene souradnice bodu nahraji do souboru NUMESA1
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        private void WriteNUMESA1(double x, double y, double z)
        {
            string FileExt = ".NUMESA1";
            string FileName = PathNameNoExt + FileExt;
            // append is false, so each call overwrites the file with a single x;y;z line, with the
            // numbers written in the current culture's format.
            using (StreamWriter stream_writer = new StreamWriter(FileName, false, LibMyConvert.GetEncoding(lang)))
            {
                try
                {
                    stream_writer.Write(x);
                    stream_writer.Write(';');
                    stream_writer.Write(y);
                    stream_writer.Write(';');
                    stream_writer.Write(z);
                    stream_writer.WriteLine();
                }
                catch (Exception ex)
                {
                    LibGlob.MessageBoxShowException("Chyba při zápisu do souboru '" + FileName + "':\n", ex);
                }
            }
        }

        /// <summary>
        /// zpracovani jednoho radku souboru NUMESA
        /// </summary>
        /// <param name="stream_reader"></param>
        /// <param name="fileLine"></param>
        /// <returns></returns>
        private bool ReadLine_NUMESA(StreamReader stream_reader, ref string fileLine)
        {
            // Returns false at end of file, when fileLine is null.
            fileLine = stream_reader.ReadLine();
            if (fileLine == null)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// zjistim nazvy nodu a elementu
        /// </summary>
        /// <param name="iNode"></param>
        /// <param name="iMacro1D"></param>
        /// <param name="iMacro2D"></param>
        /// <param name="nameNodeESA"></param>
        /// <param name="nameMacroESA"></param>
        /// <returns></returns>
        private bool Read_NUMESA(Int32 iNode, Int32 iMacro1D,Int32 iMacro2D, ref string nameNodeESA, ref string nameMacroESA )
        {
            string FileName = PathNameNoExt + ".NUMESA";
            // A missing .NUMESA file returns false, and SetEsaCorrection then keeps the plain
            // number.
            if (!File.Exists(FileName))
            {
                return false;
            }

            string fileLine = "";
            bool AreNodes = false;
            bool AreMacro1D = false;
            bool AreMacro2D = false;
            int iValue = 0;
            string chValue = "";
            //cteni souboru nadelementu
            using (StreamReader stream_reader = new StreamReader(FileName, LibMyConvert.GetEncoding(lang)))
            {
                try
                {
                    // Section marker lines decide which kind of id the following lines hold; lines
                    // before the first marker are parsed but match nothing. A later match in the
                    // same section overwrites an earlier name, and a match in the macro2D section
                    // overwrites one from macro1D.
                    while (ReadLine_NUMESA(stream_reader, ref fileLine))
                    {
                        if (fileLine.IndexOf("!BrabeLia nodes") != -1)
                        {
                            AreNodes = true;
                            AreMacro1D = false;
                            AreMacro2D = false;
                        }
                        else if (fileLine.IndexOf("!BrabeLia macro1D") != -1)
                        {
                            AreNodes = false;
                            AreMacro1D = true;
                            AreMacro2D = false;
                        }
                        else if (fileLine.IndexOf("!BrabeLia macro2D") != -1)
                        {
                            AreNodes = false;
                            AreMacro1D = false;
                            AreMacro2D = true;
                        }
                        else
                        {
                            // An empty line makes my_sscanf_mto throw, which stops the scan at the
                            // catch; names found so far are kept and true is still returned.
                            my_sscanf_mto(fileLine, ref chValue, ref iValue);
                            // Node names are looked up only for a nonzero iNode.
                            if (iNode != 0 & AreNodes && iNode==iValue)
                            {
                                nameNodeESA = chValue;
                            }
                            if (AreMacro1D && iMacro1D==iValue)
                            {
                                nameMacroESA = chValue;
                            }
                            if (AreMacro2D && iMacro2D == iValue)
                            {
                                nameMacroESA = chValue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LibGlob.MessageBoxShowException("Chyba při čtení ze souboru MTO: ", ex);
                }
            }
            return true;
        }

        /// <summary>
        /// prevod radku na promenne
        /// </summary>
        /// <param name="fileLine"></param>
        /// <param name="chEntity"></param>
        /// <param name="iEntity"></param>
        private void my_sscanf_mto(string fileLine, ref string chEntity, ref int iEntity)
        {
            // Splits on spaces and tabs, and the name is the second field only, so a name
            // containing spaces keeps just its first word. If the first field is not an integer,
            // iEntity becomes 0 and chEntity keeps its previous value.
            string[] fieldStrings = LibMyConvert.AfterSplit(fileLine.Split(' ', '\t'));
            if (LibMyConvert.atoi(fieldStrings[0],out iEntity))
            {
                chEntity = fieldStrings[1];
            }
        }

        /// <summary>
        /// nahrazeni koncovek hodnotami
        /// </summary>
        /// <param name="str"></param>
        /// <param name="strKrizek"></param>
        /// <param name="za"></param>
        /// <returns></returns>
        private string NahradKrizek(string str, string strKrizek, int za)
        {
            // Replaces the first '#' and the za-1 characters after it. Example: "Node #01 failed"
            // with "17" and za 3 becomes "Node 17 failed"; with za 1 only the '#' goes. str must
            // contain '#'.
            int iKrizek = str.IndexOf('#');
            return str.Substring(0, iKrizek) + strKrizek + str.Substring(iKrizek + za);
        }

        private string NahradKrizek(string text, string value, string zamenit)
        {
            //pozice prvniho znaku zamenit v text
            int iKrizek = text.IndexOf(zamenit);
            //levy retezec bez zamenit
            string sLeft = text.Substring(0, iKrizek);
            //prava strana od zamenit
            string sRight = text.Substring(iKrizek + zamenit.Length);
            //slepeni
            return sLeft + value + sRight;
        }

        public void test()
        {
            {
            }
        }

        public void SetNumberToText(ref string text, double value, out int status)
        {
            status = 0;
            string sValue, s;
            s = text;
            // status stays 0 and text stays unchanged when there is no '#'.
            int iKrizek = s.IndexOf('#');
            if (iKrizek == -1)
                return;
            // v textu by nemelo byt # na konci retezce
            if (iKrizek == s.Length - 1)
                s += "  ";
            if (iKrizek == s.Length - 2)
                s += " ";
            // Example: "L=#m" with 2.5 becomes "L=2.500m"; a decimal comma from the current
            // culture is turned into a dot. Only the '#' is replaced and the padding stays, so
            // "Value #" becomes "Value 2.500" followed by two spaces.
            sValue = String.Format("{0:0.000}", value);
            sValue = sValue.Replace(',', '.');
            text = NahradKrizek(s, sValue, 1);
            status = 1;
        }
        public void SetNumberToText(ref string text, int value, out int status)
        {
            status = 0;
            string sValue, s;
            s = text;
            int iKrizek = s.IndexOf('#');
            if (iKrizek == -1) return;

            //pozice '#' nesmi byt na konci retezce - musi za ni jeste byt minimalne 2 znaky
            if (iKrizek == s.Length - 1)
            {
                s += "  ";
            }
            if (iKrizek == s.Length - 2)
            {
                s += " ";
            }
            //dvouciferne cislo za '#' urcuje typ nahrazeni
            int for_what;
            // Example: "Node #01" gives code 1. A trailing "#" is padded with two spaces, which do
            // not parse, so the code is 0 and only the '#' is replaced.
            LibMyConvert.atoi(s.Substring(iKrizek + 1, 2), out for_what);

            sValue = value.ToString();
            // Code 0 writes the plain number over the '#' alone, leaving any digits after it in
            // place.
            if (for_what == 0)
            {
                text = NahradKrizek(s, sValue, 1);
                status = 1;
                return;
            }
            int iNode = 0; int iElement1D = 0;
            int iElement2D = 0; int iElement3D = 0;
            int iMacro1D = 0; int iMacro2D = 0; int iMacro3D = 0;
            // Codes 1–7 only record the value as the matching node, element or macro id for the
            // corrections below. Codes not listed keep the plain number but still pass through the
            // corrections.
            switch (for_what)
            {
                case 1: iNode = value; break;
                case 2: iElement1D = value; break;
                case 3: iElement2D = value; break;
                case 4: iElement3D = value; break;
                case 5: iMacro1D = value; break;
                case 6: iMacro2D = value; break;
                case 7: iMacro3D = value; break;
                case 8:
                    // Uses the unpadded text and replaces the first "#08", which need not be the
                    // first '#'.
                    text = NahradKrizek(text, value.ToString(), "#08");
                    status = 1;
                    return;
                //Stupen volnosti NODE
                case 9:
                    // The label depends on the model number from the .EXT file. Model 1 maps 1..3
                    // to Z, fiX, fiY, and model 2 maps 1..3 to X, Y, fiZ. Any other value,
                    // including the default 3, maps 1..6 to X, Y, Z, fiX, fiY, fiZ. Values outside
                    // these ranges stay numeric.
                    int iModel = GetModel(PrjWorkDir + PrjName + ".EXT");
                    switch (iModel)
                    {
                        case 1://RFEM rovinna mrizka
                            switch (value)
                            {
                                case 1: sValue = "Z"; break;
                                case 2: sValue = "fiX"; break;
                                case 3: sValue = "fiY"; break;
                                default: sValue = value.ToString(); break;
                            }
                            break;
                        case 2://vazba stropu RFEM
                            switch (value)
                            {
                                case 1: sValue = "X"; break;
                                case 2: sValue = "Y"; break;
                                case 3: sValue = "fiZ"; break;
                                default: sValue = value.ToString(); break;
                            }
                            break;
                        default://prostorovy RFEM a ESA
                            switch (value)
                            {
                                case 1: sValue = "X"; break;
                                case 2: sValue = "Y"; break;
                                case 3: sValue = "Z"; break;
                                case 4: sValue = "fiX"; break;
                                case 5: sValue = "fiY"; break;
                                case 6: sValue = "fiZ"; break;
                                default: sValue = value.ToString(); break;
                            }
                            break;
                    }
                    break;
                case 10:
                    // sValue still holds the plain number here, so that is what remains if the
                    // .Innnn file is missing or its first line is empty.
                    sValue = ReadInnnn(value, sValue);
                    break;
                case 25:
                    iElement1D = value;
                    sValue = GetMacro1DForElement1D(iElement1D);
                    break;
            };

            // Codes 9 and 10 already hold a final label, so the ESA correction skips them; the
            // RFEM correction below runs for every code.
            if (system == eSystem.ESA && for_what != 9 && for_what != 10)
            {
                SetEsaCorrection(iNode, iElement1D, iElement2D, iMacro1D, iMacro2D, ref sValue);
            }

            if (system == eSystem.RFEM)
            {
                SetRFEMCorrection(
                     for_what,
                     iNode, iElement1D, iElement2D, iElement3D,
                     iMacro1D, iMacro2D, iMacro3D,
                     ref sValue);
            }
            // Replaces the '#' and its two code characters; the padding above guarantees those
            // characters exist.
            string ret_text = NahradKrizek(s, sValue, 3);
            text = ret_text;
            status = 1;
        }

        /// <summary>
        /// korekce pro esa
        /// </summary>
        /// <param name="iNode"></param>
        /// <param name="iElement1D"></param>
        /// <param name="iElement2D"></param>
        /// <param name="iMacro1D"></param>
        /// <param name="iMacro2D"></param>
        /// <param name="strKrizek"></param>
        private void SetEsaCorrection(int iNode, int iElement1D, int iElement2D,
            int iMacro1D, int iMacro2D, ref string strKrizek)
        {
            string nameNodeESA = "";
            string nameMacroESA = "";
            double x = 0, y = 0, z = 0;
            // A node id takes priority. The node's first 1D element is looked up first, and its
            // first 2D element only when no 1D element contains it. The records hold 2 and 4 node
            // ids.
            if (iNode != 0)
            {
                //1D
                iElement1D = ReadE123D(".E1D", iNode, 2);
                if (iElement1D == 0)
                {
                    //2D
                    iElement2D = ReadE123D(".E2D", iNode, 4);
                }
            }
            // Runs only when an element is known, and then replaces any incoming iMacro1D and
            // iMacro2D with the .MTO result, 0 where nothing matches. Without an element, macro
            // ids passed in by codes 5 and 6 are kept.
            if (iElement1D != 0 || iElement2D != 0)
            {
                ReadMTO(iElement1D, iElement2D, out iMacro1D, out iMacro2D);
            }

            //konec prace pro 1D element ESA
            if (iElement1D != 0 && iMacro1D == 0) return;
            //konec prace pro 2D element ESA
            if (iElement2D != 0 && iMacro2D == 0) return;

            // If an element was found but no macro contains it, the method has already returned
            // above, leaving strKrizek as the plain number.
            if (iNode != 0) ReadXYZ(iNode, out x, out y, out z);
            if (isESA)
            {
                // Labels go by priority: a node name from .NUMESA, then the node with coordinates
                // and macro, then the 1D element, then the 1D macro, then the 2D macro. A macro
                // name, where found, takes the place of the "FE macro" number. Example: node 5 at
                // 1, 2, 0 in 1D macro 3 with no names gives "5 [1; 2; 0] (FE macro 3)".
                if (!Read_NUMESA(iNode, iMacro1D, iMacro2D, ref nameNodeESA, ref nameMacroESA)) return;
                if (nameNodeESA.Length != 0)
                {
                    strKrizek = nameNodeESA;
                }
                else if (iNode != 0)
                {
                    if (nameMacroESA.Length == 0)
                    {
                        strKrizek = string.Format("{0} [{1}; {2}; {3}] (FE macro {4})", iNode, x, y, z, iMacro1D);
                    }
                    else
                    {
                        strKrizek = string.Format("{0} [{1}; {2}; {3}] (macro {4})", iNode, x, y, z, nameMacroESA);
                    }
                }
                else if (iElement1D != 0)
                {
                    if (nameMacroESA.Length == 0)
                    {
                        strKrizek = string.Format ("{0} (FE macro {1})", iElement1D, iMacro1D);
                    }
                    else
                    {
                        strKrizek = string.Format("{0} (macro {1})", iElement1D, nameMacroESA);
                    }
                }else if (iMacro1D != 0)
                {
                    if (nameMacroESA.Length == 0)
                    {
                        strKrizek = string.Format("{0} (FE 1D macro)", iMacro1D);
                    }
                    else
                    {
                        strKrizek = nameMacroESA;
                    }
                }
                else
                {
                    if (nameMacroESA.Length == 0)
                    {
                        strKrizek = string.Format ("{0} (FE 2D macro)", iMacro2D);
                    }
                    else
                    {
                        strKrizek = nameMacroESA;
                    }
                }
            }
            else
            {
                // These labels use the macro number and never a name from .NUMESA.
                if (iNode != 0)
                {
                    //nahrazeni FE macro za RFEM macro
                    strKrizek = string.Format("{0} [{1}; {2}; {3}] (macro {4})", iNode, x, y, z, iMacro1D);
                }
                else if (iElement1D != 0)
                {
                    //nahrazeni FE macro za RFEM macro
                    strKrizek = string.Format("{0} (macro {1})", iElement1D, iMacro1D);
                }
                else
                {
                    strKrizek = iMacro1D.ToString();
                }
            }
            // Only node lookups on eSystem.ESA save the coordinates to .NUMESA1.
            if (iNode != 0 && isESA)
            {
                WriteNUMESA1(x, y, z);
            }

        }
        /// <summary>
        /// korekce pro rfem
        /// </summary>
        /// <param name="afterKrizek"></param>
        /// <param name="iNode"></param>
        /// <param name="iElement1D"></param>
        /// <param name="iElement2D"></param>
        /// <param name="iElement3D"></param>
        /// <param name="iMacro1D"></param>
        /// <param name="iMacro2D"></param>
        /// <param name="iMacro3D"></param>
        /// <param name="strKrizek"></param>
        private void SetRFEMCorrection(
            int afterKrizek,
            int iNode, int iElement1D, int iElement2D, int iElement3D,
            int iMacro1D, int iMacro2D, int iMacro3D,
            ref string strKrizek)
        {
            
            double x = 0, y = 0, z = 0;
            // Everything here runs only for a nonzero iNode, which SetNumberToText sets for code 1
            // alone; otherwise strKrizek is left as passed in.
            if (iNode != 0)
            {
                // Searches for the node in all three element files, with 2, 4 and 8 node ids per
                // record.
                iElement1D = ReadE123D(".E1D", iNode, 2);
                iElement2D = ReadE123D(".E2D", iNode, 4);
                iElement3D = ReadE123D(".E3D", iNode, 8);
                if (iElement1D != 0 || iElement2D != 0 || iElement3D != 0)
                {
                    // This ReadMTO overload stops at the first matching line of any type, so at
                    // most one of the three macro numbers is nonzero.
                    ReadMTO(iElement1D, iElement2D, iElement3D, out iMacro1D, out iMacro2D, out iMacro3D);
                }
                if (iNode != 0) ReadXYZ(iNode, out x, out y, out z);

                string s_element_for_RFEM;
                switch(afterKrizek)
                {
                    case 1://"#01"NODE
                        // Code 1 reports just the node number, so the element, macro and
                        // coordinate lookups above do not change its text.
                        strKrizek = iNode.ToString();
                        break;
                    case 2://"#02"LINE
                        // Entries 405, 406 and 407 of IDS_E_0000 are loaded from the string table
                        // and placed before the macro number, giving text of the form "120 (entry
                        // 12)".
                        s_element_for_RFEM = solver_string_table.LoadString(eStringTable.IDS_E_0000, 405);
                        strKrizek = iElement1D.ToString() + " (" + s_element_for_RFEM + " " + iMacro1D.ToString() + ")";
                        break;
                    case 3://"#03"MEMBER
                        s_element_for_RFEM = solver_string_table.LoadString(eStringTable.IDS_E_0000, 406);
                        strKrizek = iElement2D.ToString() + " (" + s_element_for_RFEM + " " + iMacro2D.ToString() + ")";
                        break;
                    case 4://"#04"SURFACE
                        s_element_for_RFEM = solver_string_table.LoadString(eStringTable.IDS_E_0000, 407);
                        strKrizek = iElement3D.ToString() + " (" + s_element_for_RFEM + " " + iMacro3D.ToString() + ")";
                        break;
                    case 5://"#05":TEXTsetofload
                        strKrizek = iMacro1D.ToString();
                        break;
                    case 6://"#06": TEXTmemberload
                        strKrizek = iMacro1D.ToString();
                        break;
                    case 7://"#07" SOLID
                        strKrizek = iMacro1D.ToString();
                        break;

                }
 
            }
        }
    }
}
