/*
 * Parses the raw command line of the solver by first locating the argument that ends in ".EE$" and
 * then reading the other values at fixed offsets after it. The offsets come from the ordinals of
 * the two private enums, so the layout differs by system: RFEM expects language, window handle and
 * spec, while ESA expects language and spec. Any value past the end of the array falls back to a
 * default, but a missing EE$ argument shows an error box and throws from the constructor.
 */
using System;


namespace Solver
{
  public class Arguments
  {
    private string[] args { get; set; }
    /// <summary>
    /// Position of the EE$ argument in args; every other argument is read relative to it.
    /// </summary>
    private int IndexEE { get; set; }
    private eSystem system { get; set; }

    /// <summary>
    /// Ordinals are offsets from the EE$ argument: lang 1, hwnd 2, spec 3.
    /// </summary>
    private enum eArgsRFEM {ee, lang, hwnd, spec}
    /// <summary>
    /// Same idea for ESA, which has no window handle, so spec sits at offset 2 instead of 3.
    /// </summary>
    private enum eArgsESA { ee, lang, spec }

    
    public Arguments(string[] p_args, eSystem p_system)
    {
      system = p_system;
      args = p_args;
      IndexEE = FindEE(args);
    }


    public string get_ee()
    {
      return args[IndexEE];
    }

    /// <summary>
    /// Example: args {"x", "a.EE$", "CZ"} gives IndexEE 1, so offset 1 returns "CZ" and offset 2
    /// (index 3) returns def_val.
    /// </summary>
    public string get_arg(int i_args, string def_val)
    {
      int index = IndexEE + i_args;

      if (index < args.Length)
      {
        return args[index];
      }
      return def_val;
    }

    public string get_lang()
    {
      string default_lang = eLang.ENU.ToString();
      // Offset 1 is the same for both systems, so the RFEM ordinal also serves ESA.
      string default_lang_user = get_arg((int)eArgsRFEM.lang, default_lang);

      // LANGUAGE
      // Esa neposila DLL prikazovy radek, proto je finta zde se spravnym jazykem pro ESA
      switch (system)
      {
        case eSystem.ESA:
          switch (default_lang_user)
          {
            case "CZ": return "CSY";
            case "ES": return "ESP";
            case "FR": return "FRA";
            case "GR": return "DEU";
            case "NL": return "NLD";
            case "PL": return "PLK";
            case "RO": return "ROM";
            case "RU": return "RUS";
            case "SK": return "SVK";
            case "US": return "ENU";
            // Any unmapped ESA code, including a missing argument, ends as the ENU enum name.
            default: return default_lang;
          }

        case eSystem.RFEM: return default_lang_user;
        default: return default_lang_user;
      }
    }

    public string get_hwnd()
    {
      string default_hwnd = "0";
      switch (system)
      {
        case eSystem.ESA: break;
        // Only RFEM reads a window handle; every other system gets "0".
        case eSystem.RFEM: return get_arg((int)eArgsRFEM.hwnd, default_hwnd);
        default: break;
      }
      return default_hwnd;
    }

    public string get_spec()
    {
      string default_spec = eSpec.solver.ToString();
      switch (system)
      {
        case eSystem.ESA:  return  get_arg((int)eArgsESA.spec, default_spec);       
        case eSystem.RFEM: return get_arg((int)eArgsRFEM.spec, default_spec);
        default: break;
      }
      return default_spec;
    }

    private int FindEE(string[] p_args)
    {
      //FINDING $EE FILE                          
      int i;
      string text;
      string EE_ext = ".EE$";

      for (i = 0; i < p_args.Length; i++)
      {
        // The upper-case copy makes the match ignore case, so "a.ee$" is found too.
        text = p_args[i].ToUpper(); 
        if (text.Contains(EE_ext)) // URČITO SE VYSKYTUJE ".EE"
        {
          // Contains alone would accept "a.EE$.bak"; this suffix check keeps only names that end
          // in ".EE$", and the first such argument wins.
          if (text.Substring(text.Length - EE_ext.Length, EE_ext.Length) == EE_ext)
          {
            return i;
          }
        }
      }
      
      LibGlob.MessageBoxShowError("EN: The command line parameters are not contains path to the EE$ file.\nCZ: Parametry příkazového řádku neobsahují cestu k souboru EE$.");
      throw new System.Exception("EN: The command line parameters are not contains path to the EE$ file.\nCZ: Parametry příkazového řádku neobsahují cestu k souboru EE$.");
    }
  }
}
