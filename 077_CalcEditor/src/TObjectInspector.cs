/*
 * Shows any object in a modal `PropertyGrid` that can be browsed to any depth. `MyShow` registers
 * `TMyTypeConverter` as a type-converter attribute on `typeof(Object)`, so the grid's converter
 * lookups for displayed values find it. The converter captions each value with its type name, plus
 * a count for lists. It expands dictionaries by key, lists by index, other collections by
 * enumeration order, and the Equations4 calculation, class-instance and variable objects by their
 * contents. Any other object is expanded by reflecting over its public properties and fields. The
 * registration is undone in a finally block once the dialog closes.
 */
#region UsingDirectives

using System;
using System.Data;
using System.Linq;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

using Equations4;

#endregion

namespace CalcEditor
{
  public partial class TObjectInspector : Form
  {
    /// <summary>
    /// One attribute instance is reused for every call to `MyShow`.
    /// </summary>
    TypeConverterAttribute TCA = new TypeConverterAttribute(typeof(TMyTypeConverter));

    public TObjectInspector()
    {
      InitializeComponent();
    }

    public void MyShow(Object Value)
    {
      // The provider returned here is needed later to undo exactly this registration.
      TypeDescriptionProvider provider = TypeDescriptor.AddAttributes(typeof(Object), TCA);
      try
      {
        L_VarName.Text = TMyTypeConverter.GetTypeName(Value);
        PropGrid.SelectedObject = Value;
        ShowDialog();
      }
      finally
      {
        // Runs even if showing the dialog throws. `Refresh` drops cached descriptions so later
        // lookups no longer see the converter.
        TypeDescriptor.RemoveProvider(provider, typeof(Object));
        TypeDescriptor.Refresh(typeof(Object));
      }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Returning true marks Escape as handled after closing the form.
      if (keyData == Keys.Escape)
      {
        Close();
        return true;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }
  }

  /// <summary>
  /// Every value member returns null, false or nothing. Only the name, the attributes and the fixed
  /// category "Content" carry information.
  /// </summary>
  class TMyPropertyDescriptor : PropertyDescriptor
  {
    internal TMyPropertyDescriptor(String Name, Attribute[] Attributes)
      : base(Name, Attributes)
    {
    }

    public override Type PropertyType
    {
      get { return null; }
    }

    public override void SetValue(Object component, Object value)
    {
    }

    public override Object GetValue(Object component)
    {
      return null;
    }

    public override Boolean IsReadOnly
    {
      get { return false; }
    }

    public override Type ComponentType
    {
      get { return null; }
    }

    public override Boolean CanResetValue(Object component)
    {
      return false;
    }

    public override void ResetValue(Object component)
    {
    }

    public override Boolean ShouldSerializeValue(Object component)
    {
      return false;
    }

    public override String Category
    {
      get { return "Content"; }
    }
  }

  class TMyTypeConverter : TypeConverter
  {
    /// <summary>
    /// Example: `List&lt;int&gt;` has the name "List`1", which is cut at the backtick to "List" and
    /// becomes "List&lt;Int32&gt;". A two-argument dictionary becomes
    /// "Dictionary&lt;String,Int32&gt;". Argument names are plain `Name` values, so nested generics
    /// keep their backtick form. A null value gives "null".
    /// </summary>
    public static String GetTypeName(Object O)
    {
      if (O == null)
        return "null";
      Type T = O.GetType();
      String S = T.Name;
      if (T.IsGenericType)
      {
        int I = S.IndexOf('`');
        if (I > 0)
          S = S.Remove(I);
        S = S + "<" + String.Join(",", T.GetGenericArguments().Select<Type, string>(t => { return t.Name; })) + ">";
      }
      return S;
    }

    public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      return ((destinationType == typeof(string)) || base.CanConvertTo(context, destinationType));
    }

    public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
    {
      if (destinationType == typeof(string))
        return GetTypeName(value) + (value is IList ? " [" + (value as IList).Count.ToString() + "]" : "");
      return base.ConvertTo(context, culture, value, destinationType);
    }

    public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      // Claims every source type, but `ConvertFrom` passes the work straight to the base
      // converter.
      return true;
    }

    public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value)
    {
      return base.ConvertFrom(context, culture, value);
    }

    /// <summary>
    /// Returning true lets the grid treat every value as expandable and ask `GetProperties` for its
    /// children.
    /// </summary>
    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    /// <summary>
    /// Order matters: `IDictionary` and `IList` both extend `ICollection`, so they must be tested
    /// before it. The Equations4 types are tested before the reflection fallback.
    /// </summary>
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes)
    {
      if (value is IDictionary)
        return GetDictionaryProperties(context, value as IDictionary, attributes);
      if (value is IList)
        return GetListProperties(context, value as IList, attributes);
      if (value is ICollection)
        return GetCollectionProperties(context, value as ICollection, attributes);
      if (value is TExternCLC)
        return GetExternCLCProperties(context, value as TExternCLC, attributes);
      if (value is TClassInstance)
        return GetClassInstanceProperties(context, value as TClassInstance, attributes);
      if (value is TVariable)
        return GetVariableProperties(context, value as TVariable, attributes);
      return GetGeneralProperties(value);
    }

    /// <summary>
    /// Items are named "0", "1", … in enumeration order and carry the same final flag that
    /// read-only properties get in `GetGeneralProperties`.
    /// </summary>
    private PropertyDescriptorCollection GetCollectionProperties(ITypeDescriptorContext context, ICollection Collection, Attribute[] attributes)
    {
      int I = 0;
      List<PropertyDescriptor> ResultDescriptors = new List<PropertyDescriptor>();
      foreach (var Item in Collection)
      {
        ResultDescriptors.Add(new TGeneralPropertyDescriptor(I.ToString(), Item, "Content", true));
        I++;
      }
      return new PropertyDescriptorCollection(ResultDescriptors.ToArray());
    }

    /// <summary>
    /// One descriptor per index, each holding the list and its position.
    /// </summary>
    private PropertyDescriptorCollection GetListProperties(ITypeDescriptorContext context, IList Structure, Attribute[] attributes)
    {
      List<PropertyDescriptor> ResultDescriptors = new List<PropertyDescriptor>();
      for (int i = 0; i < Structure.Count; i++)
      {
        ResultDescriptors.Add(new TListPropertyDescriptor(Structure, i));
      }
      return new PropertyDescriptorCollection(ResultDescriptors.ToArray());
    }

    /// <summary>
    /// One descriptor per key, each holding the dictionary and its key.
    /// </summary>
    private PropertyDescriptorCollection GetDictionaryProperties(ITypeDescriptorContext context, IDictionary Dict, Attribute[] attributes)
    {
      List<PropertyDescriptor> ResultDescriptors = new List<PropertyDescriptor>();
      foreach (var k in Dict.Keys)
      {
        ResultDescriptors.Add(new TDictionaryPropertyDescriptor(Dict, k));
      }
      return new PropertyDescriptorCollection(ResultDescriptors.ToArray());
    }

    /// <summary>
    /// Variable values come from `Extern.Values`, indexed by each variable's `Index`. Properties,
    /// functions and user classes are listed by name only, with a fixed kind string as their value,
    /// each kind in its own category.
    /// </summary>
    private PropertyDescriptorCollection GetExternCLCProperties(ITypeDescriptorContext context, TExternCLC Extern, Attribute[] attributes)
    {
      List<PropertyDescriptor> ResultDescriptors = new List<PropertyDescriptor>();
      foreach (TVariable V in Extern.ParentCalc.Variables.Values)
      {
        ResultDescriptors.Add(new TVariablePropertyDescriptor(V, Extern.Values[V.Index]));
      }
      foreach (TProperty P in Extern.ParentCalc.Properties.Values)
      {
        ResultDescriptors.Add(new TGeneralPropertyDescriptor(P.Name, "Property", "Properties", true));
      }
      foreach (TFunction F in Extern.ParentCalc.UserFunctions.Values)
      {
        ResultDescriptors.Add(new TGeneralPropertyDescriptor(F.Name, "Function", "Functions", true));
      }
      foreach (TUserClass C in Extern.ParentCalc.UserClasses.Values)
      {
        ResultDescriptors.Add(new TGeneralPropertyDescriptor(C.Name, "UserClass", "UserClasses", true));
      }
      return new PropertyDescriptorCollection(ResultDescriptors.ToArray());
    }

    /// <summary>
    /// Unlike the extern case, values are looked up by variable name, and no user-class group is
    /// added.
    /// </summary>
    private PropertyDescriptorCollection GetClassInstanceProperties(ITypeDescriptorContext context, TClassInstance CI, Attribute[] attributes)
    {
      List<PropertyDescriptor> ResultDescriptors = new List<PropertyDescriptor>();
      foreach (TVariable V in CI.ParentClass.Variables.Values)
      {
        ResultDescriptors.Add(new TVariablePropertyDescriptor(V, CI.Values[V.Name]));
      }
      foreach (TProperty P in CI.ParentClass.Properties.Values)
      {
        ResultDescriptors.Add(new TGeneralPropertyDescriptor(P.Name, "Property", "Properties", true));
      }
      foreach (TFunction F in CI.ParentClass.UserFunctions.Values)
      {
        ResultDescriptors.Add(new TGeneralPropertyDescriptor(F.Name, "Function", "Functions", true));
      }
      return new PropertyDescriptorCollection(ResultDescriptors.ToArray());
    }

    /// <summary>
    /// The header fields and the type name carry the same flag as read-only entries; only "Value"
    /// gets false, and it shows `DefaultValue`.
    /// </summary>
    private PropertyDescriptorCollection GetVariableProperties(ITypeDescriptorContext context, TVariable V, Attribute[] attributes)
    {
      List<PropertyDescriptor> ResultDescriptors = new List<PropertyDescriptor>()
      {
        new TGeneralPropertyDescriptor("Name", V.Name, "_Header", true),
        new TGeneralPropertyDescriptor("Input", V.IsInput, "_Header", true),
        new TGeneralPropertyDescriptor("ESA_ID", V.ESA_ID, "_Header", true),
        new TGeneralPropertyDescriptor("Description", V.Description , "_Header", true),
        new TGeneralPropertyDescriptor("Type", GetTypeName(V.DefaultValue), "Content", true),
        new TGeneralPropertyDescriptor("Value", V.DefaultValue, "Content", false)
      };
      return new PropertyDescriptorCollection(ResultDescriptors.ToArray());
    }

    private PropertyDescriptorCollection GetGeneralProperties(Object value)
    {
      // A null value is reflected as a plain object, which has no public properties or fields, so
      // the result is empty.
      Type ObjType = (value ?? new object()).GetType();
      List<PropertyDescriptor> ResultDescriptors = new List<PropertyDescriptor>();
      foreach (PropertyInfo Pi in ObjType.GetProperties())
      {
        try
        {

          // Getters that throw, such as indexers read without an index argument, land in the catch
          // block.
          ResultDescriptors.Add(new TGeneralPropertyDescriptor(Pi.Name, Pi.GetValue(value, null), "Content", !Pi.CanWrite));
        }
        catch
        {
          // Falls back to showing the property's type name in place of its value.
          ResultDescriptors.Add(new TGeneralPropertyDescriptor(Pi.Name, GetTypeName(Pi.PropertyType), "Content", !Pi.CanWrite));
        }
      }
      // Public fields are read directly, without the try/catch used for properties.
      foreach (FieldInfo Fi in ObjType.GetFields())
      {
        ResultDescriptors.Add(new TGeneralPropertyDescriptor(Fi.Name, Fi.GetValue(value), "Content", true));
      }
      return new PropertyDescriptorCollection(ResultDescriptors.ToArray());
    }
  }
}
