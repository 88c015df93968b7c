/*
 * Connects pointer-based structural data to the managed steel member designer. Helpers that take a
 * CEsaSwccDataXchanger pointer turn member, section and buckling data into designer input objects:
 * geometry, profile segments, restraints, grades, and curve and fabrication types. Other helpers
 * read designer output back, pick the governing critical result for each slice, and append message
 * notes to a StringBuilder. Around these sit small low-level helpers: bounded memory copies that
 * return errno-style codes, CComBSTR slot setters and accessors, pointer-based equality comparers
 * that throw on null, and a flag-controlled destroy-and-free routine. IsDesignerAvailable checks
 * whether the designer model can be constructed at all.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using ATL;
using CADS.StructuralDesigners.SteelMemberDesigner.DesignInterface;
using CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel;
using CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input;
using CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output;

internal partial class Module1
{
    /// <summary>
    /// This placement-form delete overload has an empty body, so calling it releases nothing and
    /// changes nothing.
    /// </summary>
    internal static unsafe void delete(void* A_0, void* A_1, c.__clr_placement_new_t A_2)
    {
    }
    /// <summary>
    /// Copies _SourceSize bytes from _Source into _Destination only when the destination is large
    /// enough. It returns 0 on success and an errno-style code otherwise, and it also stores that
    /// code in errno and calls the invalid-parameter handler.
    /// </summary>
    internal static unsafe int ade(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
      int localReturn;
      // A zero-length copy succeeds at once, before either pointer is checked, so null pointers
      // with size 0 return 0.
      if (_SourceSize == 0uL)
      {
        localReturn = 0;
      }
      else
      {
        int num1;
        if (_Destination != null)
          num1 = 1;
        else
          num1 = 0;
        int num2 = num1;
        int num3;
        int num4;
        // With a null destination nothing can be written, so errno is set to 22, the handler runs,
        // and 22 is returned.
        if (num2 == 0)
        {
          *_errno() = 22;
          _invalid_parameter_noinfo();
          localReturn = 22;
        }
        else if (_Source == null || _DestinationSize < _SourceSize)
        {
          // Both failure paths with a valid destination clear the whole destination before
          // reporting, so callers never see partial data. Example: destination 8 bytes, source 16
          // bytes: 8 bytes are zeroed, errno becomes 34, and 34 is returned.
          memset(_Destination, 0, _DestinationSize);
          int num5;
          if (_Source != null)
            num5 = 1;
          else
            num5 = 0;
          num4 = num5;
          // A null source is reported as 22, after the destination has already been zeroed.
          if (num4 == 0)
          {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            localReturn = 22;
          }
          else
          {
            int num6;
            if (_DestinationSize >= _SourceSize)
              num6 = 1;
            else
              num6 = 0;
            num3 = num6;
            // Reaching this point with a non-null source means DestinationSize was smaller than
            // SourceSize, so num3 is 0 and code 34 is reported.
            if (num3 == 0)
            {
              *_errno() = 34;
              _invalid_parameter_noinfo();
              localReturn = 34;
            }
            else
              localReturn = 22;
          }
        }
        else
        {
          // This runs only with both pointers non-null and DestinationSize ≥ SourceSize. Because
          // memcpy is used, the two byte ranges must not overlap.
          memcpy(_Destination, _Source, _SourceSize);
          localReturn = 0;
        }
      }
      return localReturn;
    }
    /// <summary>
    /// Forwards to StringFromCLSIDESA and returns its result unchanged.
    /// </summary>
    internal static unsafe int StringFromCLSID(_GUID* rclsid, char** lplpsz)
    {
      int num = StringFromCLSIDESA(rclsid, lplpsz);
      return num;
    }
    /// <summary>
    /// Forwards to CLSIDFromStringESA and returns its result unchanged.
    /// </summary>
    internal static unsafe int CLSIDFromString(char* lpsz, _GUID* pclsid)
    {
      int num = CLSIDFromStringESA(lpsz, pclsid);
      return num;
    }
    /// <summary>
    /// Turns a status value into an MFC exception; both branches call an AfxThrow function. The
    /// single value -2147024882, which adj passes when SysAllocString returns null, becomes a
    /// memory exception, and every other value becomes an OLE exception carrying hr. hr is not
    /// checked for success, so callers invoke this only after a failure.
    /// </summary>
    internal static void adg(int hr)
    {
      if (hr == -2147024882)
      {
        AfxThrowMemoryException();
      }
      else
      {
        AfxThrowOleException(hr);
      }
    }
    /// <summary>
    /// adh and adi take no input and always return false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool adh()
    {
      bool localReturn = false;
      return localReturn;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool adi()
    {
      bool localReturn = false;
      return localReturn;
    }
    /// <summary>
    /// Writes a null pointer into the first pointer-sized slot of s and returns s, leaving it
    /// empty. Any pointer already held there is overwritten without being released, so use this
    /// only on storage not yet initialized.
    /// </summary>
    internal static unsafe CComBSTR* adj(CComBSTR* s)
    {
      *(IntPtr*)s = (IntPtr) (void*) (UIntPtr) 0uL;
      return s;
    }

    /// <summary>
    /// Fills the slot of s from pSrc. A null pSrc stores null; otherwise the pointer from
    /// SysAllocString is stored. If that pointer is null, adg is called with the value it turns
    /// into a memory exception, so a normal return always leaves either the allocated string or a
    /// null pSrc result in the slot.
    /// </summary>
    internal static unsafe CComBSTR* adj(CComBSTR* s, char* pSrc)
    {
     CComBSTR* localReturn;
      if (pSrc == null)
      {
        *(IntPtr*)s = (IntPtr) (void*) (UIntPtr) 0uL;
      }
      else
      {
        *(IntPtr*)s = (IntPtr) SysAllocString(pSrc);
        uint num1;
        if (*(IntPtr*)s == IntPtr.Zero)
          num1 = 1U;
        else
          num1 = 0U;
        byte num2 = (byte) num1;
        if ((int) num2 != 0)
          adg(-2147024882);
      }
      localReturn = s;
      return localReturn;
    }
    /// <summary>
    /// Returns the stored string pointer as is; it is null after the one-argument adj or after a
    /// null pSrc.
    /// </summary>
    internal static unsafe char* adk(CComBSTR* s)
    {
      char* localReturn = *(char**) s;
      return localReturn;
    }
    /// <summary>
    /// Returns the address of the slot itself so a caller can store a new pointer there. Writing
    /// through it replaces the old pointer without releasing it.
    /// </summary>
    internal static unsafe char** adl(CComBSTR* s)
    {
      char** localReturn = (char**) s;
      return localReturn;
    }
    /// <summary>
    /// Calls aqs on s with 0 and -1; aed and aeq below follow the same pattern with afj and aep.
    /// </summary>
    internal static unsafe void ado(CStringArray* s)
    {
      aqs(s, 0L, -1L);
    }
    /// <summary>
    /// Always reports 0.
    /// </summary>
    internal static int _AfxInitManaged()
    {
      int localReturn = 0;
      return localReturn;
    }
    internal static unsafe void adu(CObject* s)
    {
    }
    /// <summary>
    /// Passes the address of adz to _atexit_m and does nothing else.
    /// </summary>
    internal static unsafe void ady()
    {
      _atexit_m(&adz);
    }
    internal static unsafe void aed(aw* s)
    {
      afj(s, 0L, -1L);
    }
    /// <summary>
    /// Writes the newValue pointer into the slot whose address afl returns for key. Only the
    /// pointer is stored, so the entry it points to must outlive its use through that slot.
    /// </summary>
    internal static unsafe void aem(ax* s, eTypeOfProperty key, _XEP_PROPERTYTYPE_ENTRY* newValue)
    {
      *(IntPtr*)afl(s, key) = (IntPtr) newValue;
    }
    internal static unsafe void aeq(ay* s)
    {
      aep(s, 0L, -1L);
    }
    /// <summary>
    /// Returns true exactly when aqi(str1, psz2) returns 0. The two overloads below do the same
    /// with str2 passed through aqm, or through aqq and aqp.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aey(ak* str1, char* psz2)
    {
      int num;
      if (aqi(str1, psz2) == 0)
        num = 1;
      else
        num = 0;
      bool localReturn = num != 0;
      return localReturn;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aey(ak* str1, ak* str2)
    {
      int num;
      if (aqi(str1, aqm((ar*) str2)) == 0)
        num = 1;
      else
        num = 0;
      bool localReturn = num != 0;
      return localReturn;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aey(am* str1, am* str2)
    {
      int num;
      if (aqq(str1, aqp((ba*) str2)) == 0)
        num = 1;
      else
        num = 0;
      bool localReturn = num != 0;
      return localReturn;
    }
   
    /// <summary>
    /// aqd always runs on s first; bit 0 of A_0 then decides whether the 64-byte block at s is
    /// released. A_0 = 1 runs aqd and frees; A_0 = 0 or 2 runs only aqd and leaves the storage to
    /// the caller. s is returned in every case and must not be dereferenced once it has been freed.
    /// </summary>
    internal static unsafe void* aez(CEP_DynamicPropertyObject* s, uint A_0)
    {
      aqd(s);
      if (((int) A_0 & 1) != 0)
        delete((void*) s, 64uL);
      void* localReturn = (void*) s;
      return localReturn;
    }
    /// <summary>
    /// Compares two eTypeOfProperty values through pointers and returns 1 when they are equal and 0
    /// otherwise. A null in either pointer leads to AfxThrowInvalidArgException before anything is
    /// read.
    /// </summary>
    internal static unsafe int afi(eTypeOfProperty* pElement1, eTypeOfProperty* pElement2)
    {
      int num1;
      if (pElement1 != null && pElement2 != null)
        num1 = 1;
      else
        num1 = 0;
      int num2 = num1;
      int localReturn;
      if (num2 == 0)
      {
        AfxThrowInvalidArgException();
      }
      int num3;
      if (*pElement1 == *pElement2)
        num3 = 1;
      else
        num3 = 0;
      localReturn = num3;
      return localReturn;
    }
    /// <summary>
    /// afq and afr return their argument unchanged.
    /// </summary>
    internal static unsafe char** afq(char** _Val)
    {
      char** localReturn = _Val;
      return localReturn;
    }
    internal static unsafe char** afr(char** _Arg)
    {
      char** localReturn = _Arg;
      return localReturn;
    }
    /// <summary>
    /// Empty body; calling it has no effect.
    /// </summary>
    internal static void afw()
    {
    }
    /// <summary>
    /// Returns 1 when the designer model can be built and 0 when a file it needs is missing. In
    /// .NET, assemblies a method references load when that method is compiled, so a missing file
    /// can raise FileNotFoundException at the call itself rather than inside
    /// CanCreateDesignerModel. Both places map that exception to 0, and any other exception to 1.
    /// </summary>
    internal static int IsDesignerAvailable()
    {
      int localReturn;
      System.Exception exception3;
      System.IO.FileNotFoundException exception4 = null;
      exception3 = null;
      try
      {
        localReturn = CanCreateDesignerModel();
      }
      catch (System.IO.FileNotFoundException ex1)
      {
        exception4 = ex1;
        string str1 = exception4.Message;
        localReturn = 0;
      }
      catch (System.Exception ex)
      {
        exception3 = ex;
        string str2 = exception3.Message;
        localReturn = 1;
      }
      return localReturn;
    }
   
    /// <summary>
    /// Constructs a Model only as a probe and keeps no reference to it. Success gives 1 and
    /// FileNotFoundException gives 0. Any other exception also gives 1, so a constructor failing
    /// for another reason still counts as available.
    /// </summary>
    internal static int CanCreateDesignerModel()
    {
      int localReturn;
      System.Exception exception3;
      System.IO.FileNotFoundException exception4;
      CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input.Model model = null;
      exception4 = null;
      exception3 = null;
      try
      {
        model = new CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input.Model();
        localReturn = 1;
      }
      catch (System.IO.FileNotFoundException ex1)
      {
        exception4 = ex1;
        string str1 = exception4.Message;
        localReturn = 0;
      }
      catch (System.Exception ex)
      {
        exception3 = ex;
        string str2 = exception3.Message;
        localReturn = 1;
      }
      return localReturn;
    }
    /// <summary>
    /// Same as afi for int values: throws on a null pointer, returns 1 when the two values are
    /// equal and 0 otherwise.
    /// </summary>
    internal static unsafe int ahi(int* pElement1, int* pElement2)
    {
      int num1;
      if (pElement1 != null && pElement2 != null)
        num1 = 1;
      else
        num1 = 0;
      int num2 = num1;
      int localReturn;
      if (num2 == 0)
      {
        AfxThrowInvalidArgException();
      }
      int num3;
      if (*pElement1 == *pElement2)
        num3 = 1;
      else
        num3 = 0;
      localReturn = num3;
      return localReturn;
    }
    /// <summary>
    /// Identical logic to ade. It returns 0 for a zero length or a full copy, 22 for a null
    /// pointer, and 34 when the destination is too small; with a non-null destination, either
    /// failure path zeroes it first.
    /// </summary>
    internal static unsafe int ahl(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
      int localReturn;
      if (_SourceSize == 0uL)
      {
        localReturn = 0;
      }
      else
      {
        int num1;
        if (_Destination != null)
          num1 = 1;
        else
          num1 = 0;
        int num2 = num1;
        int num3;
        int num4;
        if (num2 == 0)
        {
          *_errno() = 22;
          _invalid_parameter_noinfo();
          localReturn = 22;
        }
        else if (_Source == null || _DestinationSize < _SourceSize)
        {
          memset(_Destination, 0, _DestinationSize);
          int num5;
          if (_Source != null)
            num5 = 1;
          else
            num5 = 0;
          num4 = num5;
          if (num4 == 0)
          {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            localReturn = 22;
          }
          else
          {
            int num6;
            if (_DestinationSize >= _SourceSize)
              num6 = 1;
            else
              num6 = 0;
            num3 = num6;
            if (num3 == 0)
            {
              *_errno() = 34;
              _invalid_parameter_noinfo();
              localReturn = 34;
            }
            else
              localReturn = 22;
          }
        }
        else
        {
          memcpy(_Destination, _Source, _SourceSize);
          localReturn = 0;
        }
      }
      return localReturn;
    }

    /// <summary>
    /// Copies the first pointer-sized field of second into s and returns s, so both then hold the
    /// same pointer; nothing is allocated or released.
    /// </summary>
    internal static unsafe CEsaSwccDataXchanger* ahu(CEsaSwccDataXchanger* s, CEsaSwccDataXchanger* second)
    {
      *(IntPtr*)s = *(IntPtr*) second;
      CEsaSwccDataXchanger* localReturn = s;
      return localReturn;
    }
   
    /// <summary>
    /// Maps the four known curve values one to one. Any other value keeps the initial Linear, so
    /// unknown input never fails.
    /// </summary>
    internal static unsafe CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.StrutCurveType GetStrutCurveType(CEsaSwccDataXchanger* s, eStructCurve EsaStructCurve)
    {
      CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.StrutCurveType localReturn = CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.StrutCurveType.Linear;
      CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.StrutCurveType strutCurveType;
      switch (EsaStructCurve)
      {
        case eStructCurve.eStzLin:
          localReturn = CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.StrutCurveType.Linear;
          break;
        case eStructCurve.eStzParab:
          localReturn = CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.StrutCurveType.Parabolic;
          break;
        case eStructCurve.eStzLogar:
          localReturn = CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.StrutCurveType.Logarithmic;
          break;
        case eStructCurve.eStzPerfElast:
          localReturn = CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.StrutCurveType.PerfectlyElastic;
          break;
      }
      strutCurveType = localReturn;
      return strutCurveType;
    }
   
    /// <summary>
    /// Values returned by avy other than the three handled ones leave sectInfo.FabricationType as
    /// it was. Note that eFabWelded becomes BuiltupSection.
    /// </summary>
    internal static unsafe void SetFabricationType(CEsaSwccDataXchanger* s, CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input.SteelSectionInfo sectInfo, CCrossSection* EsaCss)
    {
      eFabricationType fabricationType = avy(EsaCss);
      switch (fabricationType)
      {
        case eFabricationType.eFabRolled:
          sectInfo.FabricationType = FabricationType.RolledSection;
          break;
        case eFabricationType.eFabWelded:
          sectInfo.FabricationType = FabricationType.BuiltupSection;
          break;
        case eFabricationType.eFabColdFormed:
          sectInfo.FabricationType = FabricationType.ColdFormedSection;
          break;
      }
    }
    /// <summary>
    /// Only eHingeNone and eHingeSemiRigid pass through, and every other hinge kind is reported as
    /// eHingeNone. tHinge is dereferenced without a check, so it must point to a valid value.
    /// </summary>
    internal static unsafe eHingeType GetHingeType(CEsaSwccDataXchanger* s, eHingeType* tHinge)
    {
      eHingeType localReturn;
      switch (*tHinge)
      {
        case eHingeType.eHingeNone:
          localReturn = eHingeType.eHingeNone;
          break;
        case eHingeType.eHingeSemiRigid:
          localReturn = eHingeType.eHingeSemiRigid;
          break;
        default:
          localReturn = eHingeType.eHingeNone;
          break;
      }
      return localReturn;
    }
    
    /// <summary>
    /// Picks a line type and builds the matching geometry. When atc is nonzero, avo(Member1d, 0) is
    /// used if avp returns 1; any other avp result gives a straight line. When atc is zero, avn
    /// decides.
    /// </summary>
    internal static unsafe Geometry CreateGeometry(CEsaSwccDataXchanger* s, CMember1D* Member1d)
    {
      eLineType eLineType1 = eLineType.eLTLine;
      CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input.Line line = null;
      ParabolicArc parabolicArc = null;
      CircularArc circularArc = null;
      Geometry geometry2 = null;
      if (atc(Member1d) != 0)
      {
        if (avp(Member1d) == 1)
        {
          // If avo returns a type other than these three, eLineType1 keeps its initial eLTLine.
          if (avo(Member1d, 0U) == eLineType.eLTLine)
            eLineType1 = eLineType.eLTLine;
          else if (avo(Member1d, 0U) == eLineType.eLT3PArc)
            eLineType1 = eLineType.eLT3PArc;
          else if (avo(Member1d, 0U) == eLineType.eLTSarasinHumbert)
            eLineType1 = eLineType.eLTSarasinHumbert;
        }
        else
          eLineType1 = eLineType.eLTLine;
      }
      else
        eLineType1 = avn(Member1d);
      // eLT3PArc produces a ParabolicArc and eLTSarasinHumbert a CircularArc, each with exactly
      // one intermediate point from aiv. A type from avn that matches no case leaves geometry2
      // null, and null is returned.
      switch (eLineType1)
      {
        case eLineType.eLTLine:
          line = new CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input.Line();
          // Only the line branch sets GeometryType here; the arc objects keep whatever their
          // constructors set.
          line.GeometryType = GeometryType.Line;
          geometry2 = (Geometry) line;
          break;
        case eLineType.eLT3PArc:
          parabolicArc = new CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input.ParabolicArc();
          List<Coordinate> intermediatePointList = ((Geometry) parabolicArc).IntermediatePointList;
          Coordinate coordinate1 = aiv(s, Member1d);
          intermediatePointList.Add(coordinate1);
          geometry2 = (Geometry) parabolicArc;
          break;
        case eLineType.eLTSarasinHumbert:
          circularArc = new CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input.CircularArc();
          List<Coordinate> list = ((Geometry) circularArc).IntermediatePointList;
          Coordinate coordinate2 = aiv(s, Member1d);
          list.Add(coordinate2);
          geometry2 = (Geometry) circularArc;
          break;
      }
      Geometry geometry3 = geometry2;
      return geometry3;
    }
    
    /// <summary>
    /// Builds one rigid, centre-aligned segment covering the whole member, with the same section
    /// name at both ends.
    /// </summary>
    internal static unsafe ProfileSegment CreateProfileSegment(CEsaSwccDataXchanger* s, CMember1D* Member1D)
    {
      ProfileSegment profileSegment = null;
      profileSegment = new CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input.ProfileSegment();
      ProfileSegment profileSegment1;
      double num;
      double x = avw(Member1D);
      num = axc(Member1D);
      // avw's value is multiplied by 1000 before storing, so 2.5 becomes a Length of 2500.
      profileSegment.Length = x * 1000.0;
      profileSegment.SegmentType = ProfileSegmentType.Rigid;
      double number = num;
      // double.ToString uses the current culture, so 1.5 may become "1,5" on some systems. The
      // start name is copied from the end name, so both ends always agree.
      profileSegment.SectionInfoEndName = number.ToString();
      profileSegment.SectionInfoStartName = profileSegment.SectionInfoEndName;
      profileSegment.Alignment = ProfileAlignment.Centre;
      profileSegment1 = profileSegment;
      return profileSegment1;
    }
    
    /// <summary>
    /// Builds a new MemberRestraint and assigns the name, type, connection, offset, start, length,
    /// and the three translation and three rotation values from memRestraint. Any member not listed
    /// here keeps the value the constructor gave it.
    /// </summary>
    internal static unsafe CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input.MemberRestraint CopyMemberRestraint(CEsaSwccDataXchanger* s, CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input.MemberRestraint memRestraint)
    {
      CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input.MemberRestraint memberRestraint = null;
      memberRestraint = new CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input.MemberRestraint();
      ((CadsObject) memberRestraint).Name = ((CadsObject) memRestraint).Name;
      memberRestraint.RestraintType = memRestraint.RestraintType;
      memberRestraint.Connection = memRestraint.Connection;
      memberRestraint.Offset = memRestraint.Offset;
      memberRestraint.Start = memRestraint.Start;
      memberRestraint.Length = memRestraint.Length;
      ((Restraint) memberRestraint).TranslationX = ((Restraint) memRestraint).TranslationX;
      ((Restraint) memberRestraint).TranslationY = ((Restraint) memRestraint).TranslationY;
      ((Restraint) memberRestraint).TranslationZ = ((Restraint) memRestraint).TranslationZ;
      ((Restraint) memberRestraint).RotationalX = ((Restraint) memRestraint).RotationalX;
      ((Restraint) memberRestraint).RotationalY = ((Restraint) memRestraint).RotationalY;
      ((Restraint) memberRestraint).RotationalZ = ((Restraint) memRestraint).RotationalZ;
      CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input.MemberRestraint memberRestraint1 = memberRestraint;
      return memberRestraint1;
    }
    
    internal static unsafe SteelGrade GetSteelGrade(CEsaSwccDataXchanger* s, string grade)
    {
      SteelGrade localReturn = SteelGrade.Other;
      // ToUpper throws NullReferenceException on a null grade, so callers must pass a string.
      grade = grade.ToUpper();
      // Only these three exact names are parsed; anything else, including an empty string, stays
      // SteelGrade.Other.
      if (string.Compare(grade, "S275") == 0 || string.Compare(grade, "S355") == 0 || string.Compare(grade, "S460") == 0)
      {
        // Enum.Parse requires SteelGrade to have members named exactly like these strings. For
        // example "s355" becomes "S355", which parses to SteelGrade.S355.
        localReturn = (SteelGrade) Enum.Parse(typeof (SteelGrade), grade);
      }
      return localReturn;
    }
    
    /// <summary>
    /// ajm runs when auy is positive and takes priority; ajl runs only when auy is not positive and
    /// aux is. If neither count is positive, nothing happens.
    /// </summary>
    internal static unsafe void ajk(CEsaSwccDataXchanger* s, CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input.SteelDesignMember steelDesignMember, CBucklingSystem* DesignMember)
    {
      if (auy(DesignMember) > 0)
      {
        ajm(s, steelDesignMember, DesignMember);
      }
      else if (aux(DesignMember) > 0)
      {
        ajl(s, steelDesignMember, DesignMember);
      }
    }
    
    /// <summary>
    /// Creates a new CadsDesignInterface on every call; nothing is cached or shared between
    /// callers.
    /// </summary>
    internal static unsafe ICadsDesigner CreateDesigner(CEsaSwccDataXchanger* s)
    {
      ICadsDesigner cadsDesigner = null;
      cadsDesigner = (ICadsDesigner) new CADS.StructuralDesigners.SteelMemberDesigner.DesignInterface.CadsDesignInterface();
      ICadsDesigner cadsDesigner1 = cadsDesigner;
      return cadsDesigner1;
    }
    /// <summary>
    /// Calls the per-member ajp overload for each value in DesignMemberResultsList. Dictionary
    /// value order is not specified, and changing the dictionary during the loop makes MoveNext
    /// throw InvalidOperationException.
    /// </summary>
    internal static unsafe void ajp(CEsaSwccDataXchanger* s, CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.ModelSummaryResults ModelSumRes, CBucklingSystem* BuckSys)
    {
      CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.DesignMemberSummaryResults designMemberSummaryResults = null;
      Dictionary<string, CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.DesignMemberSummaryResults>.ValueCollection.Enumerator enumerator = ((Dictionary<string, CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.DesignMemberSummaryResults>) ModelSumRes.DesignMemberResultsList).Values.GetEnumerator();
      while (enumerator.MoveNext())
      {
        designMemberSummaryResults = enumerator.Current;
        ajp(s, designMemberSummaryResults, BuckSys);
      }
    }
   
    /// <summary>
    /// Same loop as ajp, dispatching each member's results to the per-member ajr overload.
    /// </summary>
    internal static unsafe void ajr(CEsaSwccDataXchanger* s, CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.ModelSummaryResults ModelSumRes, CBucklingSystem* BuckSys)
    {
      CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.DesignMemberSummaryResults designMemberSummaryResults = null;
      Dictionary<string, CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.DesignMemberSummaryResults>.ValueCollection.Enumerator enumerator = ((Dictionary<string, CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.DesignMemberSummaryResults>) ModelSumRes.DesignMemberResultsList).Values.GetEnumerator();
      while (enumerator.MoveNext())
      {
        designMemberSummaryResults = enumerator.Current;
        ajr(s, designMemberSummaryResults, BuckSys);
      }
    }
   
    /// <summary>
    /// Gathers strength, web opening and web post results into one list. Groups that are null are
    /// skipped, and null entries inside a group are dropped by GetGoverningResult. The result is
    /// null when nothing qualifies.
    /// </summary>
    internal static unsafe CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults GetGoverningStrengthResult(CEsaSwccDataXchanger* s, CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.SteelSliceSummaryResults steelSliceSummaryResults)
    {
      List<CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults> localList = null;
      SteelCriticalStrengthResults criticalStrengthResults = null;
      SteelCriticalWebOpeningResults criticalWebOpeningResults = null;
      SteelCriticalWebPostResults criticalWebPostResults = null;
      CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults criticalResults = null;
      localList = new List<CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults>();
      criticalResults = (CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults) null;
      criticalStrengthResults = ((SteelCriticalSummaryResults) steelSliceSummaryResults).StrengthResults;
      if (criticalStrengthResults != null)
      {
        // Order in the list matters for ties: GetGoverningResult replaces its pick only on a
        // strictly larger non-negative ratio, so the earliest of equal ratios wins.
        localList.Add(criticalStrengthResults.CombinedShear);
        localList.Add(criticalStrengthResults.CombinedStrength);
        localList.Add(criticalStrengthResults.CompCapAlone);
        localList.Add(criticalStrengthResults.CompCapInComb);
        localList.Add(criticalStrengthResults.MomCapMajor);
        localList.Add(criticalStrengthResults.MomCapMinor);
        localList.Add(criticalStrengthResults.ShearBuck);
        localList.Add(criticalStrengthResults.ShearCapMajor);
        localList.Add(criticalStrengthResults.ShearCapMinor);
        localList.Add(criticalStrengthResults.TenCap);
        localList.Add(criticalStrengthResults.TorCap);
      }
      criticalWebOpeningResults = ((SteelCriticalSummaryResults) steelSliceSummaryResults).WebOpeningResults;
      if (criticalWebOpeningResults != null)
      {
        localList.Add(criticalWebOpeningResults.MomCap);
        localList.Add(criticalWebOpeningResults.ShearCap);
        localList.Add(criticalWebOpeningResults.VierendeelMom);
      }
      criticalWebPostResults = ((SteelCriticalSummaryResults) steelSliceSummaryResults).WebPostResults;
      if (criticalWebPostResults != null)
      {
        localList.Add(criticalWebPostResults.HorzShear);
        localList.Add(criticalWebPostResults.Strength);
      }
      // Count is 0 only when all three groups are null. A present group always adds entries, even
      // if they are all null, and GetGoverningResult then returns null.
      if (localList.Count > 0)
        criticalResults = GetGoverningResult(s, localList);
      CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults criticalResults1 = criticalResults;
      return criticalResults1;
    }
   
    /// <summary>
    /// Stability counterpart of GetGoverningStrengthResult, with the same null handling.
    /// </summary>
    internal static unsafe CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults GetGoverningStabilityResult(CEsaSwccDataXchanger* s, CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.SteelSliceSummaryResults steelSliceSummaryResults)
    {
      List<CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults> localList = null;
      SteelCriticalStabilityResults criticalStabilityResults = null;
      CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults criticalResults = null;
      localList = new List<CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults>();
      criticalResults = (CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults) null;
      criticalStabilityResults = ((SteelCriticalSummaryResults) steelSliceSummaryResults).StabilityResults;
      if (criticalStabilityResults != null)
      {
        // As with strength, list order decides which of equal ratios is kept.
        localList.Add(criticalStabilityResults.CombinedNorLat);
        localList.Add(criticalStabilityResults.CombinedTorLat);
        localList.Add(criticalStabilityResults.FlexBuckMajor);
        localList.Add(criticalStabilityResults.FlexBuckMinor);
        localList.Add(criticalStabilityResults.LatTor);
        localList.Add(criticalStabilityResults.TorBuck);
      }
      if (localList.Count > 0)
        criticalResults = GetGoverningResult(s, localList);
      CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults criticalResults1 = criticalResults;
      return criticalResults1;
    }

   
    /// <summary>
    /// Scans the list once and skips null entries. A result is taken when the ratio picked so far
    /// is above -1 and the new ratio is either negative or larger than it. The pick starts at 0, so
    /// ratios of exactly 0 are never chosen, and a list with only zero ratios returns null.
    /// </summary>
    internal static unsafe CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults GetGoverningResult(CEsaSwccDataXchanger* s, List<CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults> ciritcalResultsList)
    {
      CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults criticalResults1;
      double num1;
      double num2;
      CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults criticalResults2 = null;
      criticalResults1 = null;
      num2 = 0.0;
      criticalResults2 = (CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults) null;
      List<CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults>.Enumerator enumerator = ciritcalResultsList.GetEnumerator();
      while (enumerator.MoveNext())
      {
        criticalResults1 = enumerator.Current;
        if (criticalResults1 != null)
        {
          num1 = criticalResults1.UtilRatio;
          // Traces: [0.4, 0.9, 0.9] gives the first 0.9. [0.4, -1.0, 2.0] gives -1.0, because once
          // -1.0 is picked nothing replaces it. [0.4, -0.5, 0.2] gives 0.2, because -0.5 is taken
          // and 0.2 is then greater.
          if (num2 > -1.0 && (num1 < 0.0 || num1 > num2))
          {
            num2 = num1;
            criticalResults2 = criticalResults1;
          }
        }
      }
      CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output.CriticalResults criticalResults3 = criticalResults2;
      return criticalResults3;
    }
   
    /// <summary>
    /// Returns 1 when pos lies within startPos and endPos, widened by 0.0001 at each end, and 0
    /// otherwise. It assumes startPos ≤ endPos; the order is not checked.
    /// </summary>
    internal static unsafe int IsPositionInRange(CEsaSwccDataXchanger* s, double pos, double startPos, double endPos)
    {
      int localReturn;
      double num = 0.0001;
      // Example: start 0, end 5, pos 5.00005 gives 0.00005 < 0.0001, so 1. pos -0.0001 gives
      // -0.0001 > -0.0001, which is false, so 0.
      if (pos - startPos > -num && pos - endPos < num)
      {
        localReturn = 1;
      }
      else
        localReturn = 0;
      return localReturn;
    }
    /// <summary>
    /// For each listed key present in msgDict, appends its text as a "Note:" line, in the fixed
    /// order shown. Missing keys are skipped, and a null dictionary appends nothing.
    /// </summary>
    internal static unsafe void ake(CEsaSwccDataXchanger* s, StringBuilder message, Dictionary<string, string> msgDict)
    {
      if (msgDict == null)
        return;
      if (msgDict.ContainsKey("W0002"))
      {
        string str = msgDict["W0002"];
        // The text is passed as a format argument, not as the format string, so braces in it are
        // appended literally.
        message.AppendFormat("\nNote: {0}\n", str);
      }
      if (msgDict.ContainsKey("W1002"))
      {
        string str = msgDict["W1002"];
        message.AppendFormat("\nNote: {0}\n", str);
      }
      if (msgDict.ContainsKey("G1001"))
      {
        string str = msgDict["G1001"];
        message.AppendFormat("\nNote: {0}\n", str);
      }
      if (msgDict.ContainsKey("G1002"))
      {
        string str = msgDict["G1002"];
        message.AppendFormat("\nNote: {0}\n", str);
      }
      if (msgDict.ContainsKey("G1003"))
      {
        string str = msgDict["G1003"];
        message.AppendFormat("\nNote: {0}\n", str);
      }
      // Only this method ends with an extra newline; the other note writers below do not.
      message.AppendFormat("\n" );
    }

   
    /// <summary>
    /// Same note pattern as ake for keys W0004 and W0005, with no trailing newline.
    /// </summary>
    internal static unsafe void akf(CEsaSwccDataXchanger* s, StringBuilder message, Dictionary<string, string> msgDict)
    {
      if (msgDict == null)
        return;
      if (msgDict.ContainsKey("W0004"))
      {
        string str = msgDict["W0004"];
        message.AppendFormat("\nNote: {0}\n", str);
      }
      if (msgDict.ContainsKey("W0005"))
      {
        string str = msgDict["W0005"];
        message.AppendFormat("\nNote: {0}\n", str);
      }
    }
   
    /// <summary>
    /// Same note pattern for keys W0006, W1001 and G1004, in that order.
    /// </summary>
    internal static unsafe void akg(CEsaSwccDataXchanger* s, StringBuilder message, Dictionary<string, string> msgDict)
    {
      if (msgDict == null)
        return;
      if (msgDict.ContainsKey("W0006"))
      {
        string str = msgDict["W0006"];
        message.AppendFormat("\nNote: {0}\n", str);
      }
      if (msgDict.ContainsKey("W1001"))
      {
        string str = msgDict["W1001"];
        message.AppendFormat("\nNote: {0}\n", str);
      }
      if (msgDict.ContainsKey("G1004"))
      {
        string str = msgDict["G1004"];
        message.AppendFormat("\nNote: {0}\n", str);
      }
    }
   
    /// <summary>
    /// Same note pattern for keys W0001 and G0003.
    /// </summary>
    internal static unsafe void akh(CEsaSwccDataXchanger* s, StringBuilder message, Dictionary<string, string> msgDict)
    {
      if (msgDict == null)
        return;
      if (msgDict.ContainsKey("W0001"))
      {
        string str = msgDict["W0001"];
        message.AppendFormat("\nNote: {0}\n", str);
      }
      if (msgDict.ContainsKey("G0003"))
      {
        string str = msgDict["G0003"];
        message.AppendFormat("\nNote: {0}\n", str);
      }
    }
    
    /// <summary>
    /// Same note pattern for keys G0002 and G0009; a null msgDict leaves message unchanged.
    /// </summary>
    internal static unsafe void akj(CEsaSwccDataXchanger* s, StringBuilder message, Dictionary<string, string> msgDict)
    {
      if (msgDict == null)
        return;
      if (msgDict.ContainsKey("G0002"))
      {
        string str = msgDict["G0002"];
        message.AppendFormat("\nNote: {0}\n", str);
      }
      if (msgDict.ContainsKey("G0009"))
      {
        string str = msgDict["G0009"];
        message.AppendFormat("\nNote: {0}\n", str);
      }
    }
}
