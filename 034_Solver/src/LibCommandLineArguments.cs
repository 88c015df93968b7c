/*
 * Holds the four resolved startup values, EE$ path, language, window handle and spec, in fixed
 * slots 0 to 3. They come either from an Arguments parser or from explicit strings, and the
 * getters convert them to the enum and integer forms the solver uses.
 */
using System;

namespace Solver
{
  public class LibCommandLineArguments
  {
    public string[] args { get; set; }    

    public LibCommandLineArguments(Arguments cmd)
    {
      // Always four slots, so the getters never index out of range, though a slot filled by the
      // second constructor can be null.
      args = new string[4];
      args[0] = cmd.get_ee();
      args[1] = cmd.get_lang();
      args[2] = cmd.get_hwnd();
      args[3] = cmd.get_spec();
      
    }
    
    public LibCommandLineArguments(string nazev_ee, string nazev_lang, string nazev_hwnd, string nazev_spec)
    {
      args = new string[4];
      args[0] = nazev_ee;
      args[1] = nazev_lang;
      args[2] = nazev_hwnd;
      args[3] = nazev_spec;
    
    }

    public string GetEE_FileName()
    {
     return args[0];
    }

    public string GetLanguage()
    {    
      return  args[1];
    }

    public eLang GetELang()
    {    
      return  LibMyConvert.ToEnumLang(GetLanguage());
    }

    public Int64 GetHwndRfem()
    {      
      Int64 ii;
      // The success flag of the parse is ignored, so ii is whatever atoi64 leaves in it.
      LibMyConvert.atoi64(args[2], out ii);
      return ii;      
    }

    public string GetSpec()
    {   
      return args[3];
    }

    public eSpec GetESpec()
    {
      // Lower-cased first so the spec matches the enum names, such as solver.
      return LibMyConvert.ToEnum<eSpec>(GetSpec().ToLower());       
    }
  }
}
