/*
 * Resolves numeric and enum message keys to localized solver texts and error types. The
 * constructor picks an XML translation file by system and loads it from the application startup
 * folder. When that file is absent, lookups use the static SolverStringsEsa or SolverStringsRfem
 * classes instead, and the two Compile methods generate those classes from the XML. A numeric key
 * is mapped to a string-table range and turned into an element ID in a short form and a
 * zero-padded long form. That ID is looked up under a language child element, with English as a
 * second try, and a missing text comes back as "?".
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using Solver.JSON;

namespace Solver.XML
{
  public class ManagerStrings
  {
    /// <summary>
    /// Root of the loaded translation file; it is null when the file was not found, which sends
    /// every lookup to the static classes.
    /// </summary>
    private XElement SolverStrings;

    private eSystem system;
    private eLang lang;

    public ManagerStrings()
    { }

    public ManagerStrings(eSystem p_system, eLang p_lang)
    {
      // nastavuji jazyk predaci strukturu
      this.system = p_system;
      this.lang = p_lang;
      string dir = System.Windows.Forms.Application.StartupPath;

      // nacitam docasne staticky preklady
      // prekladatny je nactu nize, z teto struktury
      string fileName = "SolverStrings.xml";
      // Any system other than ESA and RFEM keeps the default file name set above.
      switch (this.system)
      {
        case eSystem.ESA:
          {
            fileName = "SolverStrings.xml";
            break;
          }
        case eSystem.RFEM:
          {
            fileName = "RF_RC_Solv_Strings.xml";
            break;
          }
      }

      string solverFilNam = Path.Combine(dir, fileName);
      if (File.Exists(solverFilNam))
      {
        SolverStrings = XElement.Load(solverFilNam);
      }
      else
      {
        SolverStrings = null;
      }
    }



    /// <summary>
    /// Returns the text of the first top-level element whose ID attribute equals ID, read from its
    /// child element named LANG; LANG may also be "TYPE" to read the message type. Yields "?" when
    /// no element or child matches.
    /// </summary>
    private string NewSolverStrings_GetText(string ID, string LANG = "ENU")
    {
      // navratova hodnota
      string ret = "?";

      // pokud se nevyuziva aktualni preklad, vyuziva se staticka trida
      if (this.SolverStrings == null)
      {
        switch (this.system)
        {
          case eSystem.ESA: ret = SolverStringsEsa.GetText(ID, LANG); break;
          case eSystem.RFEM: ret = SolverStringsRfem.GetText(ID, LANG); break;
          default: ret = SolverStringsEsa.GetText(ID, LANG); break;
        }
      }
      // pouzivam dynamicky preklad
      else
      {
        // Only direct children of the root are searched, and if IDs repeat only the first match is
        // read.
        var string_element = (from el in this.SolverStrings.Elements()
                              where ((string)el.Attribute("ID") == ID)
                              select el);
        if (string_element.Any())
        {
          var text = (string)string_element.First().Element(LANG);
          if (text != null)
          {
            ret = text;
          }
        }
      }

      return ret;
    }


    /// <summary>
    /// tuto funkci spoustim, kdyz mam zmenenu aktualni strukturu prekladu
    /// (potom se totiz nepouziva staticka tridy sa znova nasta
    /// </summary>
    public void CompileXmpToCsEsa(string xml_dir, string src_dir)
    {
      // nactu xml soubor
      string xml_namw = "SolverStrings.xml";
      // The generated class name matches the static fallback that NewSolverStrings_GetText calls
      // when no XML file is loaded.
      string class_name = "SolverStringsEsa";
      string class_file = class_name + ".cs";


      string xml_uri = Path.Combine(xml_dir, xml_namw);
      string class_uri = Path.Combine(src_dir, class_file);
      LibSolverStringTable libSolverStringTable = new LibSolverStringTable(xml_uri);
      libSolverStringTable.VygenerujSolverStringsCs(class_uri, class_name);
    }

    public void CompileXmpToCsRfem(string xml_dir, string src_dir)
    {
      // nactu xml soubor
      string xml_namw = "RF_RC_Solv_Strings.xml";
      // Same generation as the ESA variant, but from the RFEM file into the RFEM fallback class.
      string class_name = "SolverStringsRfem";
      string class_file = class_name + ".cs";


      string xml_uri = Path.Combine(xml_dir, xml_namw);
      string class_uri = Path.Combine(src_dir, class_file);
      LibSolverStringTable libSolverStringTable = new LibSolverStringTable(xml_uri);
      libSolverStringTable.VygenerujSolverStringsCs(class_uri, class_name);
    }













    /// <summary>
    /// Lower bounds of the key ranges used by GetStringTable.
    /// </summary>
    private const int E_cyslo = 11000;
    private const int G_cyslo = 15000;
    private const int D_cyslo = 16000;
    private const int X_cyslo = 20000;


    /// <summary>
    /// Picks the table by range: below 11000 E, 11000-11999 B, 12000-14999 N, 15000-15999 G,
    /// 16000-19999 D, 20000 and above X. The ranges do not overlap, so at most one later branch
    /// overrides the E default.
    /// </summary>
    private eStringTable GetStringTable(int key)
    {
      eStringTable ret = eStringTable.IDS_E_0000;
      if (key < E_cyslo)
      {
        ret = eStringTable.IDS_E_0000;
      }
      if (key >= E_cyslo && key < E_cyslo + 1000)
      {
        ret = eStringTable.IDS_B_0000;
      }
      if (key >= E_cyslo + 1000 && key < E_cyslo + 4000)
      {
        ret = eStringTable.IDS_N_0000;
      }
      if (key >= G_cyslo && key < G_cyslo + 1000)
      {
        ret = eStringTable.IDS_G_0000;
      }
      if (key >= D_cyslo && key < D_cyslo + 4000)
      {
        ret = eStringTable.IDS_D_0000;
      }
      if (key >= X_cyslo)
      {
        ret = eStringTable.IDS_X_0000;
      }
      return ret;
    }



    private string GetElementNameBase(int key)
    {
      eStringTable stringTable = this.GetStringTable(key);
      // The first six characters of the member name, for example IDS_B_ from IDS_B_0000, give the
      // prefix BSOLV_IDS_B_.
      return "BSOLV_" + stringTable.ToString().Substring(0, 6);
    }

    private string GetElementNameShort(int key)
    {
      eStringTable stringTable = this.GetStringTable(key);
      // The number is the key minus the numeric value of the chosen enum member, written without
      // padding.
      return this.GetElementNameBase(key) + (key - (int)stringTable).ToString();
    }

    private string GetElementNameLong(int key)
    {
      eStringTable stringTable = this.GetStringTable(key);
      string retCislo = (key - (int)stringTable).ToString();
      // Left-pads the offset with zeros to four digits, so an offset of 5 gives 0005 where the
      // short form gives 5; offsets of four or more digits stay as they are.
      while (retCislo.Length < 4)
      {
        retCislo = "0" + retCislo;
      }

      return this.GetElementNameBase(key) + retCislo;
    }


    private string TryGetValue(int key, eLang p_lang)
    {
      string ret = "?";
      // nekdy se pouziva kratka verze (anglickych) hlasek - co ma cislo mezi 11000 a 16000
      // jinak se pouziva dlouha verze (s pres 5 mistne cislo
      // funkci ted upravuji, aby nejprve zkouse kratkou s ruznymi jazyky a pote dlouhou s ruznymi jazyky

      ret = NewSolverStrings_GetText(GetElementNameShort(key), p_lang.ToString());
      // The short ID is tried first; the long ID is tried in the same language only when the short
      // one returns "?".
      if (ret == "?")
      {
        ret = NewSolverStrings_GetText(GetElementNameLong(key), p_lang.ToString());
      }
      return ret;
    }

    private Solver.JSON.eErrorType TryGetValueErrorType(int key)
    {
      Solver.JSON.eErrorType ret = eErrorType.ERROR;

      // Reads only the long ID. A missing entry, or any value other than ERROR or WARNING after
      // ToUpper, yields ERROR.
      string p_type_str = NewSolverStrings_GetText(GetElementNameLong(key), "TYPE").ToUpper();
      switch (p_type_str)
      {
        case "ERROR":   { ret = eErrorType.ERROR; } break;
        case "WARNING": { ret = eErrorType.WARNING; } break;
        default: { ret = eErrorType.ERROR; } break;
      }

      return ret;
    }

    private string TryGetValue(int key, string p_type)
    {
      string ret = "?";
      // nekdy se pouziva kratka verze (anglickych) hlasek - co ma cislo mezi 11000 a 16000
      // jinak se pouziva dlouha verze (s pres 5 mistne cislo
      // funkci ted upravuji, aby nejprve zkouse kratkou s ruznymi jazyky a pote dlouhou s ruznymi jazyky

      ret = NewSolverStrings_GetText(GetElementNameShort(key), p_type);
      // Same short-then-long order as the language overload, but reading the child element named
      // by p_type.
      if (ret == "?")
      {
        ret = NewSolverStrings_GetText(GetElementNameLong(key), p_type);
      }
      return ret;
    }

    public string LoadString(int key)
    {
      string ret = "";
      ret = this.TryGetValue(key, this.lang);

      // The English retry depends on the global argument language, not on this.lang.
      if (ret == "?" && LibGlob.Arguments.lang != eLang.ENU)
      {
        ret = this.TryGetValue(key, eLang.ENU);
      }
      return ret;
    }

    public Solver.JSON.eErrorType LoadErrorType(int key)
    {
      Solver.JSON.eErrorType ret = Solver.JSON.eErrorType.ERROR;
      ret = this.TryGetValueErrorType(key);
      return ret;
    }

    public string LoadString(int key, out string type)
    {
      string ret = "";
      ret = this.TryGetValue(key, this.lang);
      // type gets the raw TYPE text, or "?" when it is absent, without the English retry.
      type = this.TryGetValue(key, "TYPE");

      if (ret == "?" && LibGlob.Arguments.lang != eLang.ENU)
      {
        ret = this.TryGetValue(key, eLang.ENU);
      }
      return ret;
    }

    public string LoadString(eSolverStringsXml key)
    {
      string ret = "?";

      // The enum member name itself is the element ID; no short or long form is built.
      ret = NewSolverStrings_GetText(key.ToString(), this.lang.ToString());
      if (ret == "?" && LibGlob.Arguments.lang != eLang.ENU)
      {
        ret = NewSolverStrings_GetText(key.ToString(), eLang.ENU.ToString());
      }
      return ret;
    }







  }
}
