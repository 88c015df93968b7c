/*
 * Converts an OpenModel into a structural model. CreateFromSimpleModel collects every collection
 * of the open model, keyed by type name, and passes each object to GetSmObject. GetSmObject builds
 * the counterpart, stores it in a container and in a cache keyed by the open element, then copies
 * properties by name, converting referenced elements recursively as it meets them. The same cache
 * dictionary is threaded through every call of one run, so each exchanged element maps to one
 * structural object. After all objects exist, PostCheckData checks initial imperfections and
 * PostCreatingAction builds design members with check zones for reinforced members; the model is
 * committed last.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CI.StructModel;
using SyneLin.OpenModel;
using SyneLin.OpenModel.Geometry2D;
using SyneLin.OpenModel.Geometry3D;
using System.IO;

namespace StructuralModelTools.Creator
{
  using System.ComponentModel;

  using CI.Common;
  using CI.Common.CheckMember;
  using CI.Common.CheckMember.Validator;
  using CI.DataModel;
  using CI.Geometry3D;
  using GALVENO.Services;
  using GALVENO.Services.Common;
  using CI.StructModel.Structure.CheckMember;

  using SyneLin.OpenModel.Concrete;
  using SyneLin.OpenModel.Connection;
  using SyneLin.OpenModel.CrossSection;
  using SyneLin.OpenModel.Detail;
  using SyneLin.OpenModel.Loading;
  using SyneLin.OpenModel.Material;
  using SyneLin.OpenModel.Message;
  using SyneLin.OpenModel.Model;

  /// <summary>
  /// Uses the structural model given to the constructor and the factory's hooks. UserCreator and
  /// UserConversion can replace the default creation and property copying, and CheckData runs last
  /// on each converted object.
  /// </summary>
  public class StructuralModelCreator
  {
    private IStructuralModel structuralModel;
    /// <summary>
    /// Supplies the UserCreator, UserConversion and CheckData hooks that GetSmObject calls for
    /// every converted object.
    /// </summary>
    protected ObjectsFactory objectFactory;
    
    public StructuralModelCreator(IStructuralModel sm)
    {
      objectFactory = new ObjectsFactory();
      structuralModel = sm;
    }

    /// <summary>
    /// Passes the messages by ref so that, when the caller gives null, the new collection made in
    /// CreateFromSimpleModel reaches the caller.
    /// </summary>
    public void Create(SyneLin.OpenModel.OpenModel ssm, ref OpenMessages messages)
    {
      CreateFromSimpleModel(ssm, ref messages);
    }

    internal IStructuralModel StructuralModel 
    {
      get { return structuralModel; }
    }

    /// <summary>
    /// Неявное преобразование объекта OpenModel в Structural Model
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="opModel"></param>
    /// <returns></returns>
    public object GetSmObjectFromIomObject(object obj, SyneLin.OpenModel.OpenModel opModel)
    {
      // Converts a single object with a fresh cache and a private message list that is not
      // returned. Because toContainer is false, the object itself is neither stored in a container
      // nor cached. Elements it references are still converted with toContainer true and are added
      // to the model's containers.
      OpenMessages messages = new OpenMessages();
      Dictionary<OpenElementId, IModelItem> createdObjects = new Dictionary<OpenElementId, IModelItem>();
      object resObj = GetSmObject(obj, opModel, false, createdObjects, messages);
      return resObj;
    }

    /// <summary>
    /// Maps each OpenModel collection to the Name of its item type, so CreateFromSimpleModel can
    /// walk them all in one loop. Dictionary.Add throws if two listed types share the same Name.
    /// </summary>
    private IDictionary<string, System.Collections.IList> GetData(SyneLin.OpenModel.OpenModel openModel)
    {
      var attributes = new Dictionary<string, System.Collections.IList>();

      attributes.Add(typeof(Point3D).Name, openModel.Point3D);
      attributes.Add(typeof(LineSegment3D).Name, openModel.LineSegment3D);
      attributes.Add(typeof(ArcSegment3D).Name, openModel.ArcSegment3D);
      attributes.Add(typeof(PolyLine3D).Name, openModel.PolyLine3D);
      attributes.Add(typeof(Region3D).Name, openModel.Region3D);
      attributes.Add(typeof(MatConcrete).Name, openModel.MatConcrete);
      attributes.Add(typeof(MatReinforcement).Name, openModel.MatReinforcement);
      attributes.Add(typeof(MatSteel).Name, openModel.MatSteel);
      attributes.Add(typeof(SyneLin.OpenModel.Material.MatPrestressSteel).Name, openModel.MatPrestressSteel);
      attributes.Add(typeof(CrossSection).Name, openModel.CrossSection);
      attributes.Add(typeof(ReinforcedCrossSection).Name, openModel.ReinforcedCrossSection);
      attributes.Add(typeof(HingeElement1D).Name, openModel.HingeElement1D);
      attributes.Add(typeof(Opening).Name, openModel.Opening);
      attributes.Add(typeof(DappedEnd).Name, openModel.DappedEnd);
      attributes.Add(typeof(PatchDevice).Name, openModel.PatchDevice);
      attributes.Add(typeof(Element1D).Name, openModel.Element1D);
      attributes.Add(typeof(Beam).Name, openModel.Beam);
      attributes.Add(typeof(Member1D).Name, openModel.Member1D);
      attributes.Add(typeof(Element2D).Name, openModel.Element2D);
      attributes.Add(typeof(Wall).Name, openModel.Wall);
      attributes.Add(typeof(Member2D).Name, openModel.Member2D);
      attributes.Add(typeof(RigidLink).Name, openModel.RigidLink);
      attributes.Add(typeof(PointOnLine3D).Name, openModel.PointOnLine3D);
      attributes.Add(typeof(PointSupportNode).Name, openModel.PointSupportNode);
      attributes.Add(typeof(LineSupportSegment).Name, openModel.LineSupportSegment);
      attributes.Add(typeof(LoadInPoint).Name, openModel.LoadsInPoint);
      attributes.Add(typeof(LoadOnLine).Name, openModel.LoadsOnLine);
      attributes.Add(typeof(StrainLoadOnLine).Name, openModel.StrainLoadsOnLine);
      attributes.Add(typeof(PointLoadOnLine).Name, openModel.PointLoadsOnLine);
      attributes.Add(typeof(LoadOnSurface).Name, openModel.LoadsOnSurface);
      attributes.Add(typeof(Settlement).Name, openModel.Settlements);
      attributes.Add(typeof(TemperatureLoadOnLine).Name, openModel.TemperatureLoadsOnLine);
      attributes.Add(typeof(LoadGroup).Name, openModel.LoadGroup);
      attributes.Add(typeof(LoadCase).Name, openModel.LoadCase);
      attributes.Add(typeof(CombiInput).Name, openModel.CombiInput);
      attributes.Add(typeof(SyneLin.OpenModel.OpenAttribute).Name, openModel.Attribute);
      attributes.Add(typeof(ConnectionPoint).Name, openModel.ConnectionPoint);
      attributes.Add(typeof(ConnectionData).Name, openModel.Connections);
      attributes.Add(typeof(InitialImperfectionOfPoint).Name, openModel.InitialImperfectionOfPoint);
      attributes.Add(typeof(Tendon).Name, openModel.Tendon);
      attributes.Add(typeof(Reinforcement).Name, openModel.Reinforcement);
      attributes.Add(typeof(ISDModel).Name, openModel.ISDModel);
      attributes.Add(typeof(ResultClass).Name, openModel.ResultClass);
      attributes.Add(typeof(SyneLin.OpenModel.Model.CheckMember).Name, openModel.CheckMember);
      attributes.Add(typeof(SyneLin.OpenModel.Concrete.CheckSection).Name, openModel.ConcreteCheckSection);
      // ProjectData and ProjectDataConcrete are single objects and are wrapped in one-element
      // arrays to fit the IList shape. If either is null, the array holds null and GetSmObject
      // returns null for it.
      attributes[typeof(SyneLin.OpenModel.ProjectData).Name] = new[] { openModel.ProjectData };
      attributes[typeof(SyneLin.OpenModel.Concrete.ProjectDataConcrete).Name] = new[] { openModel.ProjectDataConcrete };

      return attributes;
    }

    /// <summary>
    /// Converts the whole model. The order in which collections are walked does not matter for
    /// references, because a referenced element that is not yet converted is built on demand and
    /// then found in the cache.
    /// </summary>
    public void CreateFromSimpleModel(SyneLin.OpenModel.OpenModel openModel, ref OpenMessages messages)
    {
      if (messages == null)
      {
        messages = new OpenMessages();
      }

      // This dictionary is the cache for the whole run. Every object created with toContainer true
      // and an OpenElementId is recorded here, and the post steps read it.
      Dictionary<OpenElementId, IModelItem> createdObjects = new Dictionary<OpenElementId, IModelItem>();
      // Сначала нужно создать все сущности
      var attributes = GetData(openModel).ToArray();
      foreach (var openAttributes in attributes)
      {
        foreach (var openObj in openAttributes.Value)
        {
          // The result is not kept. With toContainer true, the call stores the object in its
          // container and in the cache, which is all that the later steps need.
          var smObj = GetSmObject(openObj, openModel, true, createdObjects, messages);
        }
      }

      // END
      PostCheckData(openModel, createdObjects, messages);
      // Runs after PostCheckData. Both steps read the cache filled above, and Commit runs only
      // once both have finished.
      PostCreatingAction(openModel, createdObjects);
      structuralModel.Commit();
    }

    /// <summary>
    /// Returns the structural counterpart of anyObj, or null with a message when it cannot be
    /// built. Order: cache lookup, creation, optional container and cache registration, property
    /// copy (hook or generic), OpenAttribute attachment, then the CheckData hook. toContainer
    /// controls only registration: nested value objects are passed false, referenced elements true.
    /// </summary>
    internal object GetSmObject(object anyObj, SyneLin.OpenModel.OpenModel openModel, bool toContainer, Dictionary<OpenElementId, IModelItem> refMap, OpenMessages messages)
    {
      object structModelObj = null;
      if (anyObj == null)
      {
        return null;
      }

      // Plain values that are not OpenObject cannot be converted. Only a NoClassToConvert message
      // carrying the type name is recorded.
      if (!(anyObj is OpenObject))
      {
        // Создать сообщение, нет класса для преобразования //!!
        var t = anyObj.GetType();
        string str = string.Format("{0}", t.Name);
        messages.Add(OpenMessage.Create(MessageNumber.NoClassToConvert, null, string.Empty, str));

        return null;
      }

      OpenObject openModelObj = anyObj as OpenObject;
      // Only OpenElementId objects can be cached. Other OpenObjects, such as nested values, are
      // built anew on each call.
      OpenElementId openId = openModelObj as OpenElementId;

      // The cache is keyed by the exchanged element; an entry holding null (a counterpart that is
      // no IModelItem) counts too, so the object is not built and registered again.
      if (openId != null)
      {
        IModelItem smObj;
        if (refMap.TryGetValue(openId, out smObj))
        {
          return smObj;
        }
      }

      Type openType = openModelObj.GetType();
      // The OpenModelClassAttribute names the structural class and its container by type name.
      // Without it, structModelObj stays null and the CanNotCreateObject message below is
      // recorded.
      var o = openType.GetCustomAttributes(typeof(OpenModelClassAttribute), true).FirstOrDefault();
      if (o != null)
      {
        OpenModelClassAttribute attr = o as OpenModelClassAttribute;

        // The factory gets the first chance to build the object. Only when it returns null is the
        // class named in the attribute created with its parameterless constructor.
        structModelObj = objectFactory.UserCreator(this, openModelObj, openModel, refMap, messages);
        if (structModelObj == null)
        {
          Type smType = Type.GetType(attr.StructuralModelClassType);
          structModelObj = Activator.CreateInstance(smType);
        }

        if (structModelObj == null)
        {
          messages.Add(OpenMessage.Create(MessageNumber.CanNotCreateObject, openModelObj, string.Empty, string.Empty));

          return null;
        }

        // OpenAttribute objects never go into a container here. Instead they are attached to their
        // target element further down.
        if (toContainer && !(openModelObj is OpenAttribute))
        {
          if (!string.IsNullOrEmpty(attr.StructuralModelContainerType))
          {
            Type conType = Type.GetType(attr.StructuralModelContainerType);
            if (structuralModel != null)
            {
              // The container is looked up from the container type named in the attribute.
              CI.DataModel.IContainer structCont = structuralModel.ContainerStorage.GetContainer(conType, true);
              if (openId != null)
              {
                int tt = openId.Id;
                // The open Id is passed on, so the item is stored in the container under the same
                // number it had in the OpenModel. The cache entry is written before any property
                // is copied. A reference cycle back to this element therefore gets this unfinished
                // object from the cache instead of recursing without end.
                structCont.AddWithId(structModelObj, tt);
                // Dictionary.Add throws if the same element is registered twice. The cache lookup
                // above prevents this.
                refMap.Add(openId, structModelObj as IModelItem);
              } 
              else
              {
                structCont.Add(structModelObj);
              }
            } 
            else
            {
              // With no structural model, nothing is stored in a container, but the object is
              // still cached so that later references resolve to the same instance.
              if (openId != null)
              {
                int tt = openId.Id;
                refMap.Add(openId, structModelObj as IModelItem);
              }
            }
          }
        }
      }

      if (structModelObj == null)
      {
        messages.Add(OpenMessage.Create(MessageNumber.CanNotCreateObject, openModelObj, string.Empty, string.Empty));
        return null;
      }

      // When UserConversion returns true, it has filled the object itself and the generic property
      // copy is skipped.
      bool processed = objectFactory.UserConversion(this, openModelObj, structModelObj, openModel, refMap, messages);
      if (!processed)
      {
        // Convertion
        PropertyDescriptorCollection openModelProps = TypeDescriptor.GetProperties(openModelObj);
        PropertyDescriptorCollection structModelProps = TypeDescriptor.GetProperties(structModelObj);

        // Обход всех свойств с выполнением механизма конвертации
        foreach (PropertyDescriptor oMop in openModelProps)
        {
          // По умолчанию в OpenModel
          string structMdlPrpName = oMop.Name;
          // OpenModelPropertyAttribute.StructuralModelName overrides the default name, for
          // properties whose names differ between the two models.
          var oMopAttr = oMop.Attributes[typeof(OpenModelPropertyAttribute)] as OpenModelPropertyAttribute;
          if (oMopAttr != null)
          {
            // По атрибуту, если свойство в ОМ имеет другое имя
            structMdlPrpName = oMopAttr.StructuralModelName;
          }

          // Find with ignoreCase false, so the name must match exactly, including case.
          PropertyDescriptor propDest = structModelProps.Find(structMdlPrpName, false);
          if (propDest == null)
          {
            messages.Add(new WarningMessage(MessageNumber.SearchForPropertyByName, openModelObj, oMop.Name));

            // НЕ найдено свойство //!!
            continue;
          }

          object value = oMop.GetValue(openModelObj);
          // A ReferenceElement is resolved through openModel.GetObject to its element. The element
          // is taken from the cache or converted on demand with toContainer true. If resolution
          // fails, the property is skipped and keeps its current value. A null reference writes
          // null.
          if (oMop.PropertyType == typeof(ReferenceElement))
          {
            ReferenceElement reEl = (ReferenceElement)value;
            if (reEl != null)
            {
              OpenElementId reElId = openModel.GetObject(reEl);
              if (reElId == null)
              {
                OpenMessage om = OpenMessage.Create(MessageNumber.SearchForObjectByReference, reEl.Element, "Id");
                messages.Add(OpenMessage.Create(MessageNumber.ConvertReference, openModelObj, oMop.Name, string.Empty, om));
                continue;
              }

              IModelItem smElem;
              // smElem is null both when the element is not cached yet and when its cache entry
              // holds null. In the second case the recursive call returns the cached null, and the
              // property is skipped with a ConvertClassToClass message.
              refMap.TryGetValue(reElId, out smElem);
              if (smElem == null)
              {
                value = GetSmObject(reElId, openModel, true, refMap, messages);
                if (value == null)
                {
                  // Если не получилось, то ИГНОРИРУЕМ!
                  messages.Add(OpenMessage.Create(MessageNumber.ConvertClassToClass, reElId, string.Empty, string.Empty));
                  continue;
                }
              }
              else
              {
                value = smElem;
              }
            }
            else
            {
              value = null;
            }
          }
          else if (value is System.Collections.IList)
          {
            object smCol = propDest.GetValue(structModelObj);
            bool isCleaned = false;
            if (smCol != null)
            {
              if (smCol is System.Collections.IList)
              {
                (smCol as System.Collections.IList).Clear();
                isCleaned = true;
              }
            }

            if (!isCleaned)
            {
              // Создание листа нужного типа
              if (smCol == null)
              {
                // Example: for a destination typed IList<X> whose current value is null, this
                // yields X, and a new List<X> is assigned before filling.
                Type pt = propDest.PropertyType.GetGenericArguments().Single();
                if (pt != null)
                {
                  var listType = typeof(List<>);
                  var constructedListType = listType.MakeGenericType(pt);
                  smCol = Activator.CreateInstance(constructedListType);
                  if (smCol == null)
                  {
                    continue;
                  }

                  // The new list is assigned before it is filled, because the list branch ends
                  // with continue and never reaches the SetValue at the bottom.
                  propDest.SetValue(structModelObj, smCol);
                }
                else
                {
                  continue;
                }
              }
              else
              {
                continue;
              }
            }

            // Список
            var s = value as System.Collections.IList;
            // Each item is handled by kind. References are resolved like single references. Other
            // non-string objects are converted with toContainer false. Strings and nulls are
            // copied as they are. Items whose result is null are dropped, so the target list can
            // be shorter than the source.
            foreach (var v in s)
            {
              object smVal = null;
              if (v is ReferenceElement)
              {
                ReferenceElement reEl = (ReferenceElement)v;
                if (reEl != null)
                {
                  OpenElementId reElId = openModel.GetObject(reEl);
                  if (reElId == null)
                  {
                    OpenMessage om = OpenMessage.Create(MessageNumber.SearchForObjectByReference, reEl.Element, "Id");
                    messages.Add(OpenMessage.Create(MessageNumber.ConvertReference, openModelObj, oMop.Name, string.Empty, om));
                    continue;
                  }

                  IModelItem smElem;
                  refMap.TryGetValue(reElId, out smElem);
                  if (smElem == null)
                  {
                    smVal = GetSmObject(reElId, openModel, true, refMap, messages);
                    if (smVal == null)
                    {
                      messages.Add(OpenMessage.Create(MessageNumber.SearchForObjectByReference, openModelObj, oMop.Name));
                      continue;
                    }
                  }
                  else
                  {
                    smVal = smElem;
                  }
                }
                else
                {
                  smVal = null;
                }
              }
              else if (v != null && !(v is string))
              {
                // Неявный вызов метода преобразования OpenModel -> StructuralModel
                smVal = GetSmObject(v, openModel, false, refMap, messages);
              }
              else
              {
                // Свойство-значение
                smVal = v;
              }

              // Добавление в список
              if (smVal != null)
              {
                (smCol as System.Collections.IList).Add(smVal);
              }
            }
            // Конец списка

            continue;
          }
          else if (oMop.PropertyType.IsValueType || oMop.PropertyType == typeof(string))
          {
            // Скоирование значения 
            object propValue = propDest.GetValue(structModelObj);
            // Value and string properties are written only when they differ. Both null, or equal
            // ToString text (for example 5 and 5), skips the write.
            if (value == null && propValue == null)
            {
              continue;
            }

            if (value != null && propValue != null)
            {
              if (value.ToString() == propValue.ToString())
              {
                continue;
              }
            }
          }
          else if (oMop.PropertyType.IsClass)
          {
            // 1D =>1D массив
            object valueFrom = value;
            // Other class-typed values are converted as nested objects, outside any container or
            // cache. A null source gives null. A failed conversion of a non-null source leaves the
            // property unchanged and records a message.
            value = GetSmObject(valueFrom, openModel, false, refMap, messages);
            if (value == null && valueFrom != null)
            {
              messages.Add(OpenMessage.Create(MessageNumber.SearchForObjectByReference, openModelObj, oMop.Name));
              continue;
            }
          }

          // Read-only destination properties are left as they are, with no message.
          if (!propDest.IsReadOnly)
          {
            propDest.SetValue(structModelObj, value);
          }
        }
      }

      // A converted OpenAttribute is attached to the element its Element reference points to. That
      // element is converted on demand if it is not cached. Attachment happens only if the element
      // implements IMemberAttributes; otherwise the attribute ends up neither in a container nor
      // on an element.
      if (openModelObj is OpenAttribute && structModelObj != null)
      {
        OpenAttribute attr = openModelObj as OpenAttribute;
        ReferenceElement reEl = attr.Element;
        if (reEl != null)
        {
          OpenElementId reElId = openModel.GetObject(reEl);
          if (reElId == null)
          {
            OpenMessage innerMessage = OpenMessage.Create(MessageNumber.SearchForObjectByReference, reEl.Element, "Id");
            messages.Add(OpenMessage.Create(MessageNumber.ConvertReference, openModelObj, "Element", string.Empty, innerMessage));
          }
          else
          {
            // Если vkyjdm объект уже создан, то берем его из словаря
            IModelItem smElem;
            refMap.TryGetValue(reElId, out smElem);
            object newObj = null;
            if (smElem == null)
            {
              newObj = GetSmObject(reElId, openModel, true, refMap, messages);
            }
            else
            {
              newObj = smElem;
            }

            IMemberAttributes structObj = newObj as IMemberAttributes;
            if (structObj != null)
            {
              structObj.AddAttribute(structModelObj);
            }
          }
        }
        else
        {
          messages.Add(OpenMessage.Create(MessageNumber.ConvertReference, openModelObj, "Element"));
        }
      }

      // CheckData runs last, after conversion and attachment. The object is returned whatever
      // CheckData gives back.
      processed = objectFactory.CheckData(this, openModelObj, structModelObj, openModel, messages);
      return structModelObj;
    }

    /// <summary>
    /// Flags each converted initial imperfection whose displacement is larger than a tenth of the
    /// longest polyline that has a segment starting or ending at its point. Imperfections missing
    /// from the cache are skipped.
    /// </summary>
    protected virtual void PostCheckData(SyneLin.OpenModel.OpenModel openModel, Dictionary<OpenElementId, IModelItem> refMap, OpenMessages messages)
    {
      var polyLines = this.structuralModel.ContainerStorage.GetContainer<CI.Geometry3D.IPolyLine3D>();

      foreach (SyneLin.OpenModel.Model.InitialImperfectionOfPoint ioOm in openModel.InitialImperfectionOfPoint)
      {
        IModelItem ioSmItem;
        if (!refMap.TryGetValue(ioOm, out ioSmItem))
        {
          continue;
        }

        var ioSm = ioSmItem as CI.StructModel.Structure.IInitialImperfectionOfPoint;
        if (CI.Extension.IsGreater(ioSm.Displacement.Magnitude, 0, 1e-6))
        {
          // Starting at double.MinValue means that, when no polyline touches the point, the
          // maximum stays negative and the length check below is skipped.
          var polyMaxLength = double.MinValue;
          var polyInterested = polyLines.GetElements().Values.Where(poly => poly.Segments.Any(s => s.StartPoint == ioSm.Point || s.EndPoint == ioSm.Point));

          foreach (var poly in polyInterested)
          {
            polyMaxLength = Math.Max(polyMaxLength, (CI.Geometry3D.GeomOperation.GetLength(poly)));
          }

          if (CI.Extension.IsGreater(polyMaxLength, 0, 1e-5))
          {
            // Example: if the longest touching polyline is 5.0, the limit is 0.5. A displacement
            // of magnitude 0.6 records a CheckIfGreater message, and 0.4 records none.
            if (CI.Extension.IsGreater(ioSm.Displacement.Magnitude, 0.1 * polyMaxLength, 1e-6))
            {
              messages.Add(OpenMessage.Create(MessageNumber.CheckIfGreater, ioOm, "Displacement", "displ < 0.1 * Beam length"));
            }
          }
        }
      }
    }

    /// <summary>
    /// Runs only when the OpenModel has reinforced sections. For each structural member holding an
    /// element whose begin or end section is a ReinforcedCrossSection, it builds a design member,
    /// wraps it in a compound check member, and splits that into one check zone per element. Each
    /// zone carries a reinforcement type.
    /// </summary>
    protected virtual void PostCreatingAction(SyneLin.OpenModel.OpenModel openModel, Dictionary<OpenElementId, IModelItem> refMap)
    {
      // Создание расчетной схемы
      if (openModel.ReinforcedCrossSection.Any()) 
      {
        var elementContainer = structuralModel.ContainerStorage.GetContainer<CI.StructModel.Structure.IMember1D>();
        string tName = typeof(ReinforcedCrossSection).Name;
        var reElements = openModel.Element1D
                                  .Where(el => el.CrossSectionBegin.TypeName == tName || el.CrossSectionEnd.TypeName == tName)                                  
                                  .ToList();

        var processedStrObj = new List<CI.StructModel.Structure.IMember1D>();
        foreach (var elem in reElements)
        {
          // The member is found by looking for an element with the same Id. Several elements can
          // belong to the same member, so processedStrObj makes sure each member is built only
          // once.
          var memberStr = elementContainer.GetElements().Values.FirstOrDefault(m => m.Elements1D.Any(el => el.Id == elem.Id));
          if (processedStrObj.Contains(memberStr))
          {
            continue;
          }

          // Создание конструктивного элемента по расчетному
          var designMemb = structuralModel.CheckStructMemberFactory.CreateDesignMember(memberStr.Id);
          designMemb.Name = memberStr.Name; //!!
          designMemb.AddMember(memberStr, structuralModel.ContainerStorage);
          var validator = new SameDesignMember1DValidator();
          // The validator's length tolerance is 0.01. The validator is handed to the compound
          // check member created next.
          validator.MemberLengthTolerance = 0.01;
          CI.StructModel.Structure.ICompoundCheckMember1D compoundDesignMember = structuralModel.CheckStructMemberFactory.CreateCompoundCheckMember1D(designMemb.Id, validator) as CI.StructModel.Structure.ICompoundCheckMember1D;
          compoundDesignMember.Name = memberStr.Name; //!!

          // Добавить составной к кострукт.
          compoundDesignMember.AddMember(designMemb, structuralModel.ContainerStorage);

          // This collection holds the reinforcement types for this member only. Ids and letter
          // names therefore restart for every member.
          ReinfTypeCollectionAttribute reinfTypeCollAttr = new ReinfTypeCollectionAttribute();
          compoundDesignMember.AddAttribute(reinfTypeCollAttr);

          // Создание зон
          double memberLen = GeomOperation.GetLength(memberStr.Geometry);
          // currLen adds up the lengths of the elements already walked, so each zone's relative
          // position marks where its element starts.
          double currLen = 0;
          char nextNameChar = 'A';

          // Преобразовывать элементы
          foreach (CI.StructModel.Structure.IElement1D el in memberStr.Elements1D)
          {
            var chZon = new CheckZoneOnDesignMember1D();
            // Example: a member of length 10 made of elements of length 4 and 6 gives zones at 0
            // and 0.4.
            chZon.RelativePosition = currLen / memberLen;
            chZon.ReferencePointId = 0;

            // The OpenModel element with the same Id is looked up to read its section reference,
            // which tells whether the section is reinforced.
            var element1D = openModel.Element1D.FirstOrDefault(e => e.Id == el.Id);

            // Выбор соответствующего типа для зоны проверки
            // Сечения: в начале и конце одинаковые
            // Если сечение не железобетонное, то железобетонный тип не назначается, создается общий тип
            GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSection reinfSect = null;
            // Only the begin section is tested. If it is a ReinforcedCrossSection, the cached
            // structural object is used as the reinforced section.
            if (element1D.CrossSectionBegin.TypeName == tName)
            {
              // Получение из словаря во избежание создания трех объектов сечения (если оно создавалось не здесь)
              IModelItem obj = null;
              var reObjId = openModel.GetObject(element1D.CrossSectionBegin);
              if (refMap.TryGetValue(reObjId, out obj))
              {
                reinfSect = obj as GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSection;
              }
            }

            GALVENO.Services.Common.IReinforcementType reinfType = null;
            // Reinforced elements share one type per reinforced section. Other elements share one
            // type per pair of begin and end cross-section ids, with ReinforcementCrossSectionId
            // set to -1.
            if (reinfSect != null)
            {
              // Есть среди уже добавленных
              if (!reinfTypeCollAttr.ReinforcementTypeCollection.Any(rtx => rtx.Value.ReinforcementCrossSectionId == reinfSect.Id))
              {
                // Создание типа
                int id = 1;
                if (reinfTypeCollAttr.ReinforcementTypeCollection.Any())
                {
                  // A new type's Id is one more than the largest Id so far, and the first type
                  // gets 1.
                  id = reinfTypeCollAttr.ReinforcementTypeCollection.Values.Select(t => t.Id).Max() + 1;
                }

                reinfType = structuralModel.CheckStructMemberFactory.CreateReinforcementType1D();
                reinfType.Id = id;
                ((IReinforcementType1D)reinfType).CrossSectionId = reinfSect.CrossSection.Id;
                ((IReinforcementType1D)reinfType).CrossSectionId2 = reinfSect.CrossSection.Id;
                reinfType.ReinforcementCrossSectionId = reinfSect.Id;
                char chName = (char)nextNameChar;
                // Names follow the letter counter, so the first new type is "A-A" and the next
                // "B-B". The counter moves on only when a type is created, so reused types keep
                // their earlier name.
                reinfType.Name = string.Format("{0}-{1}", chName, chName);
                nextNameChar++;

                reinfTypeCollAttr.AddReinforcementType(reinfType);
              }
              else
              {
                // Уже есть такой тип
                reinfType = reinfTypeCollAttr.ReinforcementTypeCollection.FirstOrDefault(rtx => rtx.Value.ReinforcementCrossSectionId == reinfSect.Id).Value;
              }
            }
            else
            {
              // Есть среди уже добавленных
              if (!reinfTypeCollAttr.ReinforcementTypeCollection.Any(rtx => ((IReinforcementType1D)rtx.Value).CrossSectionId == el.CrossSectionBegin.Id && ((IReinforcementType1D)rtx.Value).CrossSectionId2 == el.CrossSectionEnd.Id))
              {
                // Создание типа
                int id = 1;
                if (reinfTypeCollAttr.ReinforcementTypeCollection.Any())
                {
                  id = reinfTypeCollAttr.ReinforcementTypeCollection.Values.Select(t => t.Id).Max() + 1;
                }

                reinfType = structuralModel.CheckStructMemberFactory.CreateReinforcementType1D();
                reinfType.Id = id;
                ((IReinforcementType1D)reinfType).CrossSectionId = el.CrossSectionBegin.Id;
                ((IReinforcementType1D)reinfType).CrossSectionId2 = el.CrossSectionEnd.Id;
                reinfType.ReinforcementCrossSectionId = -1;
                char chName = (char)nextNameChar;
                reinfType.Name = string.Format("{0}-{1}", chName, chName);
                nextNameChar++;

                reinfTypeCollAttr.AddReinforcementType(reinfType);
              }
              else
              {
                // Уже есть такой тип
                reinfType = reinfTypeCollAttr.ReinforcementTypeCollection.FirstOrDefault(rtx => ((IReinforcementType1D)rtx.Value).CrossSectionId == el.CrossSectionBegin.Id && ((IReinforcementType1D)rtx.Value).CrossSectionId2 == el.CrossSectionEnd.Id).Value;
              }
            }

            // Добавление типа к зоне
            var attrT1 = new GALVENO.Services.Common.StructuralReinforcementAttribute();
            attrT1.ReinforcementType = reinfType;
            chZon.AddAttribute(attrT1);
            // The zone takes its name from its reinforcement type, so zones that share a type also
            // share a name.
            chZon.Name = reinfType.Name;

            // Добавление зоны
            compoundDesignMember.Zones.Add(chZon);
            // The length is added after the zone is created, which keeps each zone at its
            // element's start rather than its end.
            double elLen = GeomOperation.GetLength(el.LineSegment);
            currLen += elLen;
          }

          // Marks the member as done, so further reinforced elements of the same member are
          // skipped.
          processedStrObj.Add(memberStr);
        }
      }
    }
  }
}
