using System;
using System.IO;
using Solver;

namespace SolverM.Worker
{
    //
    // LibNumberToText je obalkou volání funkcí pro nahrazení '#' v textu
    //
    public class LibNumberToText
    {
        string      PrjWorkDir { get; set; }                    // SolverManager data directory
        string      PrjName { get; set; }                       // PrjName
        string      PathNameNoExt { get; set; }                 // výstupy PrjWorkDir + PrjName
        eSystem     system { get; set; }                        // system RFEM, ESA, DLUBAL
        eLang       lang { get; set; }                          // lang Čeština, Němčina, Angličtina
        Boolean     isESA { get; set; }                         // true pokud (system == ESA)

        // konstruktor
        public LibNumberToText(
            string              p_PrjWorkDir,                   // SolverManager data directory
            string              p_PrjName,                      // PrjName
            eSystem             p_system,                       // system RFEM, ESA, DLUBAL
            eLang               p_lang)                         // lang Čeština, Němčina, Angličtina
        {
            PrjWorkDir = p_PrjWorkDir;
            PrjName = p_PrjName;
            PathNameNoExt = Path.Combine(PrjWorkDir, PrjName);
            system = p_system;
            lang = p_lang;

            isESA = system == eSystem.ESA;
        }


        //
        // GetModel("PathNameNoExt" + ".EXT");
        //
        // Read data from external file
        //
        // 1 => 3D (2D X,Z 3 df/n/tr.), 
        // 2 => 3D (2D X,Y 3 df/n/tr.), 
        // 3 => 3D (3 df/n/tr.)
        private int GetModel(string PathFileName)
        {
            int type = 3;

            if (File.Exists(PathFileName))
            {
                // The model type is the 32-bit integer at byte offset 86 of the .EXT file; when
                // the file is missing the method returns 3 and the full 3D layout is assumed.
                using (var reader = new BinaryReader(File.Open(PathFileName, FileMode.Open)))
                {
                    // typ = 3D (3 df/n/tr.  + teplota), 3D (2D X,Z 3 df/n/tr. + teplota), 3D (2D X,Y 3 df/n/tr. + teplota)
                    reader.BaseStream.Seek(86, SeekOrigin.Begin);
                    type = reader.ReadInt32();
                }
            }
            return type;
        }


        //
        // ReadXYZ(iNode, x, y, z);
        //
        // Read an external file with the X,Y,Z FE mesh coord:
        // information about node coordinates
        //
        private void ReadXYZ(int iNode, out double x, out double y, out double z)
        {
            x = 0;
            y = 0;
            z = 0;

            string PathFileName = PathNameNoExt + ".XYZ";
            if (File.Exists(PathFileName))
            {
                using (var reader = new BinaryReader(File.Open(PathFileName, FileMode.Open)))
                {
                    try
                    {
                        // The XYZ record size comes from the MODEL key read here, not from the
                        // .EXT file, so the two sources must agree or every node after the first
                        // is read from the wrong offset.
                        string model = LibGlob.pro.ReadPRO("MODEL", "3");
                        // Models 1 and 2 store two doubles per node (16 bytes) and z stays 0; node
                        // 3 then starts at byte (3 - 1) * 16 = 32. Other models store three
                        // doubles (24 bytes), so node 3 starts at byte 48.
                        if (model == "1" || model == "2")
                        {
                            // menší model 
                            reader.BaseStream.Seek((iNode - 1) * 16, SeekOrigin.Begin);
                            x = reader.ReadDouble();
                            y = reader.ReadDouble();
                        }
                        else
                        {
                            // větší model 
                            reader.BaseStream.Seek((iNode - 1) * 24, SeekOrigin.Begin);
                            x = reader.ReadDouble();
                            y = reader.ReadDouble();
                            z = reader.ReadDouble();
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
                // A missing file leaves x, y and z at 0, so callers still format a coordinate
                // triple of zeros.
                LibGlob.MessageBoxShowError("File XYZ '" + PathFileName + "' not found.");
            }
        }


        //
        // ReadE123D(".E1D", IndexNode, CountNode);
        //
        // Read an external file with the FE elements
        // CountNode: počet sloupců stavový prvek (".E1D" - 2 uzly, ".E2D" - 4 uzly, ".E3D" - 8 uzlů)
        private int ReadE123D(
            string FileExt,                                                    // přípona souborů ".E1D", ".E2D", ".E3D"
            int IndexNode,                                                     // Index uzlu nhledávan uzlu v souborech ".E1D", ".E2D", ".E3D"
            int CountNode)                                                     // počet uzlů jednoho prvku
        {
            int ele = 0;
            string PathFileName = PathNameNoExt + FileExt;
            if (File.Exists(PathFileName))
            {
                using (var br = new BinaryReader(File.Open(PathFileName, FileMode.Open)))
                {
                    // Each record is CountNode 32-bit node indices, and ele counts records from 1.
                    // The first record that contains IndexNode wins, so a node shared by several
                    // elements always maps to the lowest-numbered one.
                    while (br.BaseStream.Position < br.BaseStream.Length)
                    {
                        ele++;
                        for (int i = 0; i < CountNode; i++)
                        {
                            try
                            {
                                if (br.ReadInt32() == IndexNode)
                                {
                                    return ele;
                                }
                            }
                            catch (Exception ex)
                            {
                                // A read error is reported but the loop carries on with the next
                                // read, so a truncated final record can raise the message more
                                // than once before the position reaches the end.
                                LibGlob.MessageBoxShowException("Chyba při čtení ze souboru '" + PathFileName + "':\n", ex);
                            }
                        }
                    }
                }
            }
            // 0 means "not found" and also "file missing"; callers treat 0 as "no element".
            return 0;
        }

        //
        // bool ReadLineMTO(iElement1D, iElement2D, iElement3D, &macro1D, &macro2D, &macro3D);
        //
        // 
        private bool ReadLineMTO(StreamReader stream_reader, int iElement1D, int iElement2D, int iElement3D, 
            ref int iMacro1D, ref int iMacro2D, ref int iMacro3D )
        {
            int nextMacro, elemFirst, elemLast;

            // Returns true to keep reading and false to stop: stopping happens at end of file or
            // on the first range that holds the requested element.
            string fileLine = stream_reader.ReadLine();
            if (fileLine != null)
            {
                // Line fields as used here: [0] macro number, [3] first element, [4] last element
                // (inclusive), [5] kind letter. A line with fewer than six fields throws, which
                // ends the whole scan in the caller's catch.
                string[] items = LibMyConvert.AfterSplit(fileLine.Split(' '));
                nextMacro = Convert.ToInt32(items[0]);
                elemFirst = Convert.ToInt32(items[3]);
                elemLast  = Convert.ToInt32(items[4]);

                // Letter B covers 1D elements, G, Q, R and C cover 2D, and D covers 3D. Only one
                // of the three outputs is filled before the scan stops, so the macros for the
                // other element types stay 0.
                switch (items[5])
                {
                    case "B": // (macro1D )
                        if (elemFirst <= iElement1D && iElement1D <= elemLast)
                        {
                            iMacro1D = nextMacro;
                            return false;
                        }
                        break;

                    case "G": // (Ginit)
                    case "Q": // (Qinit)
                    case "R": // (RSinit)
                    case "C": // (Cinit)
                        if (elemFirst <= iElement2D && iElement2D <= elemLast)
                        {
                            iMacro2D = nextMacro;
                            return false;
                        }
                        break;

                    case "D": // (Dinit)
                        if (elemFirst <= iElement3D && iElement3D <= elemLast)
                        {
                            iMacro3D = nextMacro;
                            return false;
                        }
                        break;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        //
        // RFEM only
        //
        // Podle zadaných uzlů a prvků zjistí,
        // který makrouzel je uložen v odpovídajících MTO-ďách (pro menší i jednotlivé prvky)
        // 
        private void ReadMTO(
            int iElement1D,                                                    // indexy uzlu a FE prvků, 
            int iElement2D, 
            int iElement3D,
            out int iMacro1D,                                                  // Makrouzel prvku1D
            out int iMacro2D,                                                  // Makrouzel prvku2D
            out int iMacro3D)                                                  // Makrouzel prvku3D
        {
            iMacro1D = 0;
            iMacro2D = 0;
            iMacro3D = 0;

            // 'read ActualMTO
            string fileExt = ".MTO";
            string PathFileName = PathNameNoExt + fileExt;
            // There is no existence check here, unlike the other readers; a missing .MTO file
            // throws from the StreamReader constructor, outside the try.
            using (StreamReader sr = new StreamReader(PathFileName, LibMyConvert.GetEncoding(lang)))
            {
                try
                {
                    while ( ReadLineMTO(sr, iElement1D, iElement2D, iElement3D, ref iMacro1D, ref iMacro2D, ref iMacro3D) ) ;
                }
                catch (Exception ex)
                {
                    LibGlob.MessageBoxShowException("Chyba při čtení ze souboru '" + PathFileName + "':\n", ex);
                }
            }
        }

        // 
        // Get index macro element1D
        // 
        private bool ReadLineMTO(StreamReader stream_reader, int iElement1D, ref int iMacro1D)
        {
            int nextMacro, elemFirst, elemLast;

            string fileLine = stream_reader.ReadLine();
            if (fileLine != null)
            {
                string[] items = LibMyConvert.AfterSplit(fileLine.Split(' '));
                nextMacro = Convert.ToInt32(items[0]);
                elemFirst = Convert.ToInt32(items[3]);
                elemLast  = Convert.ToInt32(items[4]);

                if (items[5] == "B") // (macro1D )
                {
                    if (elemFirst <= iElement1D && iElement1D <= elemLast)
                    {
                        iMacro1D = nextMacro;
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        //
        // ESA only
        //
        // Podle zadaného elementu typu 1D vrátí macroID
        // 
        private string GetMacro1DForElement1D(int iElement1D)
        {
            // Returns "0" when no B range holds the element or the file cannot be parsed.
            string result = "0";

            int macroID1D = 0;

            // 'read ActualMTO
            string fileExt = ".MTO";
            string PathFileName = PathNameNoExt + fileExt;
            // A missing .MTO file throws from the constructor here as well, outside the try.
            using (StreamReader sr = new StreamReader(PathFileName, LibMyConvert.GetEncoding(lang)))
            {
                try
                {
                    while (ReadLineMTO(sr, iElement1D, ref macroID1D));

                    result = macroID1D.ToString();
                }
                catch (Exception ex)
                {
                    LibGlob.MessageBoxShowException("Chyba při čtení ze souboru '" + PathFileName + "':\n", ex);
                }
            }
            return result;
        }


        //
        // bool ReadLineMTO(&macro1D, &macro2D, &lastMacr2D);
        // 
        // prepare line for parsing and check if is end of file
        private bool ReadLineMTO(StreamReader stream_reader, int iElement1D, int iElement2D, ref int iMacro1D, ref int iMacro2D, ref int lastMacr2D )
        {
            int nextMacro, elemFirst, elemLast;

            string fileLine = stream_reader.ReadLine();
            if (fileLine != null)
            {
                string[] items = LibMyConvert.AfterSplit(fileLine.Split(' '));
                nextMacro = Convert.ToInt32(items[0]);
                elemFirst = Convert.ToInt32(items[3]);
                elemLast = Convert.ToInt32(items[4]);

                switch ( items[5] )
                {
                    case "B": // (macro1D OR 1D FE macro)
                        if (elemFirst <= iElement1D && iElement1D <= elemLast)
                        {
                            if (isESA)
                            {
                                iMacro1D = nextMacro;
                            }
                            else
                            {
                                // For non-ESA systems the 1D macro is numbered after the 2D
                                // macros. Example: nextMacro 12 after the last 2D macro 9 gives 1D
                                // macro 3.
                                iMacro1D = nextMacro - lastMacr2D;
                            }
                            return false;
                        }
                        break;

                    case "G": // (Ginit)
                    case "Q": // (Qinit)
                    case "R": // (RSinit)
                    case "C": // (Cinit)
                        if (elemFirst <= iElement2D && iElement2D <= elemLast)
                        {
                            iMacro2D = nextMacro;
                            // Returning true keeps scanning after a 2D match; a later matching B
                            // line or end of file stops the scan.
                            return true;
                        }
                        else
                        {
                            lastMacr2D = nextMacro;
                        }
                        break;
                }
            }
            else
            {
                return false;
            }
            return true;
        }


        //
        // ReadMTO(iElement1D, iElement2D, macro1D, macro2D);
        //
        // Podle zadaného uzlu/Elementu 1D/Elementu 2D zjistí,
        // který maktoelement1D a macroelement2D je uložen v odpovídajících MTO-ďách (pro menší i jednotlivé prvky)
        // 
        private void ReadMTO(
            int iElement1D,                                                    // indexy uzlu a FE prvků, 
            int iElement2D,
            out int iMacro1D,                                                  // Makrouzel prvku1D
            out int iMacro2D)                                                  // Makrouzel prvku2D
        {
            iMacro1D = 0;
            iMacro2D = 0;
            int lastMacr2D = 0;

            // read ActualMTO 
            string fileExt = ".MTO";
            string PathFileName = PathNameNoExt + fileExt;
            using (StreamReader sr = new StreamReader(PathFileName, LibMyConvert.GetEncoding(lang)))
            {
                try
                {
                    while (ReadLineMTO(sr, iElement1D, iElement2D, ref iMacro1D, ref iMacro2D, ref lastMacr2D)) ;
                }
                catch (Exception ex)
                {
                    LibGlob.MessageBoxShowException("Chyba při čtení ze souboru '" + PathFileName + "':\n", ex);
                }
            }
        }

        // 
        // Přečte první řádek souboru .Innnn a připojí ho k číslu
        // 
        private string ReadInnnn(int value, string strKrizek)
        {
            string str_Innnn = "";

            string innnn = value.ToString();
            // The number is zero-padded to four digits, so 7 opens ".I0007". A value of five or
            // more digits is used unpadded, for example ".I12345".
            while (innnn.Length < 4)
            {
                innnn = "0" + innnn;
            }
            innnn = ".I" + innnn;
            string PathFileName = PathNameNoExt + innnn;
            if (File.Exists(PathFileName))
            {
                using (StreamReader sr = new StreamReader(PathFileName, LibMyConvert.GetEncoding(lang)))
                {
                    try
                    {
                        str_Innnn = sr.ReadLine();
                    }
                    catch (Exception ex)
                    {
                        LibGlob.MessageBoxShowException("Chyba při čtení ze souboru '" + PathFileName + "':\n", ex);
                    }
                }
                // The file's first line is added as a label only when it is non-empty; otherwise
                // the caller's text comes back unchanged.
                if (!string.IsNullOrEmpty(str_Innnn))
                {
                    strKrizek = value.ToString() + " - " + str_Innnn;
                }
            }
            return strKrizek;
        }


        //
        // zapiš do souboru x,y,z uzlu
        //
        private void WriteNUMESA1(double x, double y, double z)
        {
            string fileExt = ".NUMESA1";
            string PathFileName = PathNameNoExt + fileExt;
            // The file is overwritten on each call (append is false), so it only ever holds the
            // most recent node's coordinates. The doubles are written with the current culture's
            // decimal separator.
            using (StreamWriter sw = new StreamWriter(PathFileName, false, LibMyConvert.GetEncoding(lang)))
            {
                try
                {
                    sw.Write(x);
                    sw.Write(";");
                    sw.Write(y);
                    sw.Write(";");
                    sw.Write(z);
                    sw.WriteLine();
                }
                catch (Exception ex)
                {
                    LibGlob.MessageBoxShowException("Chyba při zápisu do souboru '" + PathFileName + "':\n", ex);
                }
            }
        }

        //
        // bool ReadLine_NUMESA(out fileLine);
        //
        // prepare line for parsing and check if is end of file
        // nerozděluje na parametry - Macroelement
        // 
        private bool ReadLine_NUMESA(StreamReader stream_reader, ref string fileLine)
        {
            fileLine = stream_reader.ReadLine();
            if (fileLine == null)
            {
                return false;
            }
            return true;
        }


        //
        // Read an external file with model info:
        //
        // 'Read .NUMESA file (partly MTO
        // 
        // fill information about node macroelement names
        // fill information about element1D macroelement names
        // fill information about element2D macroelement names
        //
        private bool Read_NUMESA(int iNode, int iMacro1D, int iMacro2D, ref string nameNodeESA, ref string nameMacroESA)
        {
            string fileExt = ".NUMESA";
            string PathFileName = PathNameNoExt + fileExt;

            // check file exists
            if (!File.Exists(PathFileName))
            {
                // False only when the file is missing. A file that exists but has no matching
                // entries still returns true, with the names left empty.
                return false;
            }
            
            string fileLine = "";
            bool readNumEsaNode  = false;                                          // file reading start to read 'NODE' section?
            bool readNumEsaMacr1 = false;                                          // file reading start to read 'Macro1D' section?
            bool readNumEsaMacr2 = false;                                          // file reading start to read 'Macro2D' section?
            int  iEntity = 0;
            string chEntity = "";

            using (StreamReader sr = new StreamReader(PathFileName, LibMyConvert.GetEncoding(lang)))
            {
                try
                {
                    while (ReadLine_NUMESA(sr, ref fileLine))
                    {
                        // Section headers switch which list the following lines belong to; lines
                        // before the first header match no section and are ignored.
                        if (fileLine.IndexOf("!FEMco nodes") != -1)
                        {
                            readNumEsaNode = true;
                            readNumEsaMacr1 = false;
                            readNumEsaMacr2 = false;
                        }
                        else if (fileLine.IndexOf("!FEMco macro1D") != -1)
                        {
                            readNumEsaNode = false;
                            readNumEsaMacr1 = true;
                            readNumEsaMacr2 = false;
                        }
                        else if (fileLine.IndexOf("!FEMco macro2D") != -1)
                        {
                            readNumEsaNode = false;
                            readNumEsaMacr1 = false;
                            readNumEsaMacr2 = true;
                        }
                        else
                        {
                            // read line from file and decode it
                            my_sscanf_mto(fileLine, ref chEntity, ref iEntity);
                            // Later matches overwrite earlier ones, so the last matching line in a
                            // section decides the name. The macro1D and macro2D sections share one
                            // output, so whichever matching section comes later in the file wins.
                            if (iNode != 0 & readNumEsaNode)
                            {
                                if (iNode == iEntity)
                                {
                                    // fill nameNodeESA
                                    nameNodeESA = chEntity;
                                }
                            }
                            if (readNumEsaMacr1)
                            {
                                if (iMacro1D == iEntity)
                                {
                                    // fill nameMacroESA
                                    nameMacroESA = chEntity;
                                }
                            }
                            if (readNumEsaMacr2)
                            {
                                if (iMacro2D == iEntity)
                                {
                                    // fill nameMacroESA
                                    nameMacroESA = chEntity;
                                }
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

        //
        // my_sscanf_mto("5552 RAN-220X220",chEntity,&iEntity);
        //
        // Decode line
        //
        private void my_sscanf_mto(string fileLine, ref string chEntity, ref int iEntity)
        {
            string[] items = LibMyConvert.AfterSplit(fileLine.Split(new char[] { ' ', '\t' }));
            // Only lines whose first field parses as an integer update the outputs. Otherwise
            // iEntity keeps the value from atoi, and the name from an earlier line can be compared
            // again.
            if (LibMyConvert.atoi(items[0], out iEntity))
            {
                chEntity = items[1];
            }
        }

        /// <summary>
        /// Replaces the first '#' together with the next za-1 characters. With za 3, "#02" is
        /// replaced in full. The callers pad the text so that this substring stays in range.
        /// </summary>
        private string NahradKrizek(string str, string strKrizek, int za)
        {
            int index = str.IndexOf('#');
            string lhs = str.Substring(0, index);
            string rhs = str.Substring(index + za);
            return lhs + strKrizek + rhs;
        }

        /// <summary>
        /// Replaces the first occurrence of zamenit; the text must contain it or Substring throws.
        /// </summary>
        private string NahradKrizek(string text, string value, string zamenit)
        {
            int index = text.IndexOf(zamenit);
            string lhs = text.Substring(0, index);
            string rhs = text.Substring(index + zamenit.Length);
            return lhs + value + rhs;
        }

        public void test()
        {
        }

        //
        // 
        // Nahradí '#' parametrem v double 
        //
        // *text       <-> celý text v textovém programu
        // value       <-> znak pro výměnu v textu (double)
        //
        // status = 0      <-> nenalezen znak '#'
        // status = 1      <-> znak '#' upraven ok
        public void SetNumberToText(ref string text, double value, out int status)
        {
            status = 0;
            string T = "";

            string strKrizek;                                                      // double ve tvaru vhodném pro tisk
            string paddedText = text;                                              // kopie vstupního textu
            // Only the first '#' is replaced on each call; callers with several placeholders call
            // again.
            int index = paddedText.IndexOf('#');                                   // pozice znaku '#' v textu
            // pokud není nalezen znak '#', nedělej nic
            if (index == -1)
            {
                return;
            }
            // pokud je '#' na posledním místě řádku, pak doplň na konec ještě dvě mezery
            if (index == (paddedText.Length - 1))
            {
                paddedText += "  ";
            }
            // pokud je '#' na předposledním místě řádku, pak doplň na konec ještě mezera
            if (index == (paddedText.Length - 2))
            {
                paddedText += " ";
            }
            // vytvoř double ve tvaru vhodném pro tisk
            // format (0.000)
            // 
            strKrizek = string.Format("{0:0.000}", value);
            strKrizek = strKrizek.Replace(',', '.');
            // nahraď '#' parametrem v double
            T = NahradKrizek(paddedText, strKrizek, 1);

            text = T;
            status = 1;
        }

        //
        // 
        // Nahradí '#' parametrem v int 
        //
        // *text       <-> celý text v textovém programu
        // status = 0      <-> nenalezen znak '#'
        // status = 1      <-> znak '#' upraven ok
        public void SetNumberToText(ref string text, int value, out int status)
        {
            status = 0;
            string T = "";
            int i;
            string strKrizek;                                                      // int ve tvaru vhodném pro tisk
            string paddedText = text;
            int index = paddedText.IndexOf('#');                                   // pozice znaku '#' v textu
            // pokud není nalezen znak '#', nedělej nic
            if (index == -1)
            {
                return;
            }
            // pokud je '#' na posledním místě řádku, pak doplň na konec ještě dvě mezery
            if (index == (paddedText.Length - 1))
            {
                paddedText += "  ";
            }
            // pokud je '#' na předposledním místě řádku, pak doplň na konec ještě jednu mezeru
            if (index == (paddedText.Length - 2))
            {
                paddedText += " ";
            }
            // dvě číslice za '#' určují druh náhrady
            LibMyConvert.atoi(paddedText.Substring(index + 1, 2), out i);
            if (i == 0)
            {
                // nahraď '#' parametrem v int
                text = NahradKrizek(paddedText, value.ToString(), 1);
                status = 1;
                return;
            }

            // Define String parameters
            int iNode = 0;                                                         // index uzlu
            int iElement1D = 0;                                                    // index elementu 1D typu
            int iElement2D = 0;                                                    // index elementu 2D typu
            int iMacro1D = 0;                                                      // Makrouzel prvku1D
            int iMacro2D = 0;                                                      // Makrouzel prvku2D
            int iMacro3D = 0;                                                      // Makrouzel prvku3D (RFEM)
            int iElement3D = 0;                                                    // index elementu 3D typu

            strKrizek = value.ToString();
            switch (i)
            {  // --------------   i CASE -------------------
                case 1: iNode = value; break;
                case 2: iElement1D = value; break;
                case 3: iElement2D = value; break;
                case 4: iElement3D = value; break;
                case 5: iMacro1D = value; break;
                case 6: iMacro2D = value; break;
                case 7: iMacro3D = value; break;
                case 8:
                    // Here the search is in the unpadded text, for the literal "#08", which must
                    // be the first such token.
                    text = NahradKrizek(text, value.ToString(), "#08");
                    status = 1;
                    return;

                case 9: // závislost stavové proměnné - uzel
                    // Mode 9 turns a degree-of-freedom number into an axis name according to the
                    // model type. Example: value 3 gives phi_Y for model 1 and Z for model 3.
                    switch (GetModel(PathNameNoExt + ".EXT"))
                    {
                        case 1: switch (value)
                            {
                                case 1: strKrizek = "Z"; break;
                                case 2: strKrizek = "phi_X"; break;
                                case 3: strKrizek = "phi_Y"; break;
                                default: strKrizek = value.ToString(); break;
                            }
                            break;
                        case 2: switch (value)
                            {
                                case 1: strKrizek = "X"; break;
                                case 2: strKrizek = "Y"; break;
                                case 3: strKrizek = "phi_Z"; break;
                                default: strKrizek = value.ToString(); break;
                            }
                            break;
                        default: switch (value)
                            {
                                case 1: strKrizek = "X"; break;
                                case 2: strKrizek = "Y"; break;
                                case 3: strKrizek = "Z"; break;
                                case 4: strKrizek = "phi_X"; break;
                                case 5: strKrizek = "phi_Y"; break;
                                case 6: strKrizek = "phi_Z"; break;
                                default: strKrizek = value.ToString(); break;
                            }
                            break;
                    }
                    break;

                case 10: // read ID from external file
                    strKrizek = ReadInnnn(value, strKrizek);
                    break;

                case 25:
                    iElement1D = value;
                    strKrizek = GetMacro1DForElement1D(iElement1D);
                    break;
            }



            //
            // Change result depending ESA
            //
            if (system == eSystem.ESA)
            {
                // Modes 9 and 10 already produced their final text and skip the ESA correction.
                // Every other mode, including 25, is rewritten by it.
                if ( !(i == 9 || i == 10) )
                {
                    SetEsaCorrection(iNode, iElement1D, iElement2D, iMacro1D, iMacro2D, ref strKrizek);
                }
            }


            //
            // Change result depending RFEM     // (index po '#', iNode, iElement1D, iElement2D, iElement3D, iMacro1D, iMacro2D, iMacro3D, &strKrizek);
            //
            if (system == eSystem.RFEM)
            {
                // RFEM rewrites the text only when a node index is set (mode 1); the other modes
                // keep the plain number.
                SetRFEMCorrection(i, iNode, iElement1D, iElement2D, iElement3D, iMacro1D, iMacro2D, iMacro3D, ref strKrizek);
            }


            // Three characters are replaced, which removes '#' and both mode digits.
            T = NahradKrizek(paddedText, strKrizek, 3);

            text = T;
            status = 1;
        }


        //
        // SetEsaCorrection(iNode, iElement1D, iElement2D, iMacro1D, iMacro2D, &strKrizek);
        // 
        // 'Correct data for ESA system
        // 
        private void SetEsaCorrection(
            int iNode                       // index uzlu
            , int iElement1D                   // index elementu 1D typu
            , int iElement2D                   // index elementu 2D typu
            , int iMacro1D                     // Makrouzel prvku1D
            , int iMacro2D                     // Makrouzel prvku2D
            , ref string strKrizek
            )
        {
            string nameNodeESA = "";
            string nameMacroESA = "";
            double dx = 0;
            double dy = 0;
            double dz = 0;

            // Pokud uzel, tak nalezni první prvek (1D,2D) obsahující tento uzel.
            if (iNode != 0)
            {
                // 'Element 1D plus 2D
                iElement1D = ReadE123D(".E1D", iNode, 2);
                if (iElement1D == 0)
                {
                    iElement2D = ReadE123D(".E2D", iNode, 4);
                }
            }

            // read ActualMTO 
            if (iElement1D != 0 || iElement2D != 0)
            {
                ReadMTO(iElement1D, iElement2D, out iMacro1D, out iMacro2D);
            }

            // Pokud element a macro nenalezeno, konec
            if (iElement1D != 0 && iMacro1D == 0 )
                return;
            if (iElement2D != 0 && iMacro2D == 0 )
                return;

            // vrací souřadnice uzlu
            if (iNode != 0)
            {
                ReadXYZ(iNode, out dx, out dy, out dz);
            }

            // Read name node, macro1D, macro2D from *.NUMESA
            if (isESA)
            {
                // isESA always matches the outer ESA check in the caller, so the else branch below
                // is not reached from this class.
                if ( !Read_NUMESA(iNode, iMacro1D, iMacro2D, ref nameNodeESA, ref nameMacroESA) )
                    return;

                // X;  pokud je ESA, hledej jmeno v NUMESA. Pokud neni vyhledano v NUMESA, udelej standardni kresleni
                if (nameNodeESA.Length != 0)
                {
                    strKrizek = nameNodeESA;
                }
                else if (iNode != 0)
                {
                    if (nameMacroESA.Length == 0)
                        strKrizek = String.Format("{0} [{1}; {2}; {3}] (FE macro {4})", iNode, dx, dy, dz, iMacro1D);
                    else
                        strKrizek = String.Format("{0} [{1}; {2}; {3}] (macro {4})",     iNode, dx, dy, dz, nameMacroESA);
                }
                else if (iElement1D != 0)
                {
                    if (nameMacroESA.Length == 0)
                        strKrizek = String.Format("{0} (FE macro {1})", iElement1D,         iMacro1D);
                    else
                        strKrizek = String.Format("{0} (macro {1})",    iElement1D,  nameMacroESA);
                }
                else if (iMacro1D != 0)
                {
                    if (nameMacroESA.Length == 0)
                        strKrizek = String.Format("{0} (FE 1D macro)", iMacro1D);
                    else
                        strKrizek = nameMacroESA;
                }
                else  // iMacro2D != 0
                {
                    if (nameMacroESA.Length == 0)
                        strKrizek = String.Format("{0} (FE 2D macro)", iMacro2D);
                    else
                        strKrizek = nameMacroESA;
                }
            }
            else  // Ostatni pres iMacro1D
            {
                if (iNode != 0)
                    strKrizek = String.Format("{0} [{1}; {2}; {3}] (macro {4})", iNode, dx, dy, dz, iMacro1D);
                else if (iElement1D != 0)
                    strKrizek = String.Format("{0} (macro {1})", iElement1D, iMacro1D);
                else
                {
                    strKrizek = String.Format("{0}", iMacro1D);
                }
            }

            if (iNode != 0)
            {
                if (isESA)
                {
                    WriteNUMESA1(dx, dy, dz);
                }
            }
        }

        //
        // SetRFEMCorrection(index po '#', iNode, iElement1D, iElement2D, iElement3D, iMacro1D, iMacro2D, iMacro3D, &strKrizek);
        // 
        // 'Correct data for RFEM system
        // 
        private void SetRFEMCorrection(
            int afterKrizek                 // číslo za '#'
            , int iNode                     // index uzlu
            , int iElement1D                // index elementu 1D typu
            , int iElement2D                // index elementu 2D typu
            , int iElement3D                // index elementu 3D typu
            , int iMacro1D                  // Makrouzel prvku1D
            , int iMacro2D                  // Makrouzel prvku2D
            , int iMacro3D                  // Makrouzel prvku3D
            , ref string strKrizek
            )
        {
            double dx = 0;
            double dy = 0;
            double dz = 0;

            // Only node-based modes are rewritten; element and macro modes keep the plain number.
            if (iNode != 0)
            {
                // nalezeni elementů, které mají daný uzel
                iElement1D = ReadE123D(".E1D", iNode, 2);
                iElement2D = ReadE123D(".E2D", iNode, 4);
                iElement3D = ReadE123D(".E3D", iNode, 8);

                if (iElement1D != 0 || iElement2D != 0 || iElement3D != 0 )
                {
                    // Only one of the three macros is filled, the first matching range in the
                    // file; a node used in elements of several types shows 0 for the others.
                    ReadMTO(iElement1D, iElement2D, iElement3D, out iMacro1D, out iMacro2D, out iMacro3D);
                }

                // vrací souřadnice uzlu
                if (iNode != 0)
                {
                    ReadXYZ(iNode, out dx, out dy, out dz);
                }

                string text;
                switch (afterKrizek)
                {
                    case 1:
                        strKrizek = iNode.ToString();
                        break;
                    case 2:
                        text = LibGlob.LoadString(eStringTable.IDS_E_0000, 405);
                        strKrizek = iElement1D.ToString() + " (" + text + " " + iMacro1D.ToString() + ")";
                        break;
                    case 3:
                        text = LibGlob.LoadString(eStringTable.IDS_E_0000, 406);
                        strKrizek = iElement2D.ToString() + " (" + text + " " + iMacro2D.ToString() + ")";
                        break;
                    case 4:
                        text = LibGlob.LoadString(eStringTable.IDS_E_0000, 407);
                        strKrizek = iElement3D.ToString() + " (" + text + " " + iMacro3D.ToString() + ")";
                        break;
                    case 5:
                        strKrizek = iMacro1D.ToString();
                        break;
                    case 6:
                        strKrizek = iMacro2D.ToString();
                        break;
                    case 7:
                        strKrizek = iMacro3D.ToString();
                        break;
                }
            }
        }
    }
}
