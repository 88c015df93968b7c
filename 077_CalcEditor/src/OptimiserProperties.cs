/*
 * Four descriptors, each exposing one value as a named property: a fixed value, one dictionary
 * entry, one list slot or a variable's value. PropertyType comes from the current value's runtime
 * type, or object when it is null. GetValue and SetValue ignore the component argument, so each
 * descriptor reads its own storage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CalcEditor
{
  class TGeneralPropertyDescriptor : TMyPropertyDescriptor
  {
    object Value;
    string _Category;
    bool _ReadOnly;

    /// <summary>
    /// Keeps the value passed in; GetValue returns it unchanged, and this class does not override
    /// SetValue.
    /// </summary>
    internal TGeneralPropertyDescriptor(string Name, object _Value, string __Category, bool __ReadOnly) : base(Name, null)
    {
      Value = _Value;
      _Category = __Category;
      _ReadOnly = __ReadOnly;
    }

    public override Type PropertyType
    {
      get { return Value == null ? typeof(object) : Value.GetType(); }
    }

    public override object GetValue(object component)
    {
      return Value;
    }

    public override bool IsReadOnly
    {
      get { return _ReadOnly; }
    }

    public override string Category
    {
      get { return _Category; }
    }

  }

  class TDictionaryPropertyDescriptor : TMyPropertyDescriptor
  {
    IDictionary Dict;
    object Key;

    /// <summary>
    /// The key's string form becomes the property name, so a null key throws here.
    /// </summary>
    internal TDictionaryPropertyDescriptor(IDictionary _Dict, Object _Key) : base(_Key.ToString(), null)
    {
      Dict = _Dict;
      Key = _Key;
    }

    public override Type PropertyType
    {
      // Checks Contains first, so a missing key or a null entry reports object instead of failing.
      get { return Dict.Contains(Key) && Dict[Key] != null ? Dict[Key].GetType() : typeof(object); }
    }

    public override void SetValue(object component, object value)
    {
      // Writing through the indexer adds the key if it is absent, or else replaces its value.
      Dict[Key] = value;
    }

    public override object GetValue(object component)
    {
      return Dict[Key];
    }
  }

  class TListPropertyDescriptor : TMyPropertyDescriptor
  {
    System.Collections.IList List;
    int Index;

    internal TListPropertyDescriptor(System.Collections.IList _List, int _Index) : base(_Index.ToString(), null)
    {
      List = _List;
      Index = _Index;
    }

    public override Type PropertyType
    {
      // Reads the slot on each call, so the type follows whatever SetValue last stored; an Index
      // outside the list throws.
      get { return List[Index] == null ? typeof(object) : List[Index].GetType(); }
    }

    public override void SetValue(object component, object value)
    {
      List[Index] = value;
    }

    public override object GetValue(object component)
    {
      return List[Index];
    }
  }

  class TVariablePropertyDescriptor : TMyPropertyDescriptor
  {
    Equations4.TVariable Variable;
    object Value;

    internal TVariablePropertyDescriptor(Equations4.TVariable _Variable, object _Value) : base(_Variable.Name, null)
    {
      Variable = _Variable;
      Value = _Value;
    }

    public override Type PropertyType
    {
      get { return Value == null ? typeof(object) : Value.GetType(); }
    }

    /// <summary>
    /// Writes only to the variable's DefaultValue; the stored Value is untouched, so GetValue and
    /// PropertyType keep reporting the constructor's value.
    /// </summary>
    public override void SetValue(object component, object value)
    {
      Variable.DefaultValue = value;
    }

    public override object GetValue(object component)
    {
      return Value;
    }

    public override string Category
    {
      get { return "Fields"; }
    }

  }
}
