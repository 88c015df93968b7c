/*
 * Shows selected objects in a property grid through a filter that decides which properties appear
 * and in what order. When SelectedObjects is set, each object is wrapped in an ObjectWrapper built
 * from the grid's CommonProperties, HiddenProperties and BrowsableAttributes as they are at that
 * moment. When SelectedObjects is read, the wrappers are unwrapped again. ObjectWrapper answers
 * the grid's ICustomTypeDescriptor queries: the property list comes from its precomputed
 * PropDescriptors, and nearly every other query is forwarded to the wrapped object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using Equations4;

namespace ControlsLibrary
{
      public class FilteredPropertyGrid : PropertyGrid
      {
            /// <summary>
            /// Each attribute in this collection is used as its own filter and the results are
            /// merged, so a property that matches any one attribute is shown. Null means every
            /// property of the object is listed.
            /// </summary>
            public AttributeCollection BrowsableAttributes;
            /// <summary>
            /// Names that go first, in the order given; a name that the object does not have is
            /// skipped.
            /// </summary>
            public string[] CommonProperties;
            /// <summary>
            /// Names removed after everything else, so they override both CommonProperties and the
            /// attribute filters.
            /// </summary>
            public string[] HiddenProperties;
            public TMasterCLC MasterCLC;

            public new object[] SelectedObjects
            {
                  get
                  {
                        // Wrapper entries are turned back into the objects they wrap and any other
                        // entry passes through, so callers get back what they assigned instead of
                        // the internal wrappers.
                        return base.SelectedObjects.Select(O => (O is ObjectWrapper) ? (O as ObjectWrapper).SelectedObject : O).ToArray();
                  }
                  set
                  {
                        // Null clears the selection. Filters are read only here, so after changing
                        // them the selection must be assigned again. The array is an object[]
                        // (Mono's grid stores its own entries into it).
                        object[] S = (value == null) ? null : value.Select(O => (object)new ObjectWrapper(this, O, CommonProperties, HiddenProperties, BrowsableAttributes)).ToArray();
                        base.SelectedObjects = S;
                  }
            }
      }

      /// <summary>
      /// Reports one wrapped object to the grid with a fixed, filtered and ordered property list,
      /// and forwards the remaining descriptor queries to that object.
      /// </summary>
      class ObjectWrapper : ICustomTypeDescriptor
      {
            public object SelectedObject;
            public FilteredPropertyGrid Grid;
            /// <summary>
            /// Filled once by the constructor. The list is not rebuilt afterwards, so a filter
            /// change only takes effect through a new wrapper.
            /// </summary>
            public List<PropertyDescriptor> PropDescriptors = new List<PropertyDescriptor>();

            internal ObjectWrapper(FilteredPropertyGrid Grid, object obj, string[] CommonProperties, string[] HiddenProperties, AttributeCollection Attributes)
            {
                  this.Grid = Grid;
                  this.SelectedObject = obj;
                  PropDescriptors.Clear();

                  //nejdřív common properties
                  if (CommonProperties != null)
                  {
                        // Common properties are looked up by name, so the order of
                        // CommonProperties becomes the order of the first rows.
                        PropertyDescriptorCollection PDs = TypeDescriptor.GetProperties(SelectedObject);
                        foreach (string N in CommonProperties)
                              if (PDs[N] != null) PropDescriptors.Add(PDs[N]);
                  }

                  // Each attribute is queried on its own. The Contains check stops a property from
                  // being added twice, whether it was already a common property or it matches
                  // several attributes.
                  if (Attributes != null)
                  {
                        //potom ostatní Browsable
                        foreach (Attribute A in Attributes)
                              foreach (PropertyDescriptor PD in TypeDescriptor.GetProperties(SelectedObject, new Attribute[] { A }))
                                    if (!PropDescriptors.Contains(PD)) PropDescriptors.Add(PD);
                  }
                  else
                  {
                        //potom ostatní Browsable
                        foreach (PropertyDescriptor PD in TypeDescriptor.GetProperties(SelectedObject))
                              PropDescriptors.Add(PD);
                  }
                  
                  //nakonec skryjeme hiddenProperties
                  if (HiddenProperties != null)
                  {
                        // Hidden names are removed last, so a name listed both as common and as
                        // hidden ends up hidden.
                        PropertyDescriptorCollection PDs = TypeDescriptor.GetProperties(SelectedObject);
                        foreach (string N in HiddenProperties) 
                              if (PDs[N] != null) PropDescriptors.Remove(PDs[N]);
                  }
            }


            public AttributeCollection GetAttributes()
            {
                  return TypeDescriptor.GetAttributes(SelectedObject, true);
            }

            public string GetClassName()
            {
                  return TypeDescriptor.GetClassName(SelectedObject, true);
            }

            public string GetComponentName()
            {
                  return TypeDescriptor.GetComponentName(SelectedObject, true);
            }

            public TypeConverter GetConverter()
            {
                  return TypeDescriptor.GetConverter(SelectedObject, true);
            }

            public EventDescriptor GetDefaultEvent()
            {
                  return TypeDescriptor.GetDefaultEvent(SelectedObject, true);
            }

            public PropertyDescriptor GetDefaultProperty()
            {
                  return TypeDescriptor.GetDefaultProperty(SelectedObject, true);
            }

            public object GetEditor(Type editorBaseType)
            {
                  // The editor is looked up for the wrapper itself, not for the wrapped object.
                  return TypeDescriptor.GetEditor(this,
                              editorBaseType, true);
            }

            public EventDescriptorCollection GetEvents(Attribute[] attributes)
            {
                  return TypeDescriptor.GetEvents(SelectedObject, attributes, true);
            }

            public EventDescriptorCollection GetEvents()
            {
                  return TypeDescriptor.GetEvents(SelectedObject, true);
            }

            public PropertyDescriptorCollection GetProperties()
            {
                  // Returns a read-only collection (the second argument is true) built from a copy
                  // of the filtered list.
                  return new PropertyDescriptorCollection(PropDescriptors.ToArray(), true);
            }

            public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                  // The attribute filter passed in by the grid is ignored, because all filtering
                  // has already been done in the constructor.
                  return GetProperties();
            }
            public object GetPropertyOwner(PropertyDescriptor pd)
            {
                  // The descriptors came from the wrapped object, so returning that object as the
                  // owner makes the grid read and write values on it rather than on the wrapper.
                  return this.SelectedObject;
            }
      }






}
