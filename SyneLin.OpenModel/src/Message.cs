/*
 * Records conversion problems as OpenMessage objects, collected in order in OpenMessages. The
 * constructor reduces the object to a type name and id that survive XML serialization, while the
 * object itself is left out. Severity is never stored; it comes from the runtime type, Error for
 * OpenMessage and Warning for WarningMessage.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SyneLin.OpenModel.Message
{
  public enum MessageNumber
  {
    NoClassToConvert,
    CanNotCreateObject,
    SearchForPropertyByName,
    SearchForObjectByReference,
    ConvertReference,
    ConvertClassToClass,
    CheckIfGreater,
    Support_crossSection_parameter,
    OpenModel_Id_not_in_the_open_model,
    OpenModel_converting_reference_element_not_found,
    ReinforcedCrossSection_bar_collision,
    Member_elements_must_be_continuous,
    Materials_wrong_value_of_stress,
    Materials_first_point_of_diagram_not_in_origin,
    Materials_first_point_of_diagram_must_have_nonzero_x,
    Materials_wrong_stress_strain_tangency,
    Materials_too_many_points_in_diagaram,
    Materials_wrong_diagram,
    Materials_decreasing_strain_curvature,
    Materials_wrong_values_of_material_temperature,
  }

  public enum MessageSeverity { Error, Warning }

  /// <summary>A problem found while converting: its number, the object and property it is about, and the message it comes from.</summary>
  [XmlInclude(typeof(WarningMessage))]
  public class OpenMessage
  {
    public OpenMessage()
    {
    }

    /// <summary>
    /// For a null obj, ObjectType is null and ObjectId is 0. For an object that is not an
    /// OpenElementId, the as cast yields null and ObjectId also falls back to 0, so 0 cannot tell a
    /// missing id from a real id of 0.
    /// </summary>
    public OpenMessage(MessageNumber number, object obj, string propertyName, string description = "", OpenMessage innerMessage = null)
    {
      Number = number;
      Object = obj;
      PropertyName = propertyName;
      Description = description;
      InnerMessage = innerMessage;
      ObjectType = obj == null ? null : obj.GetType().Name;
      ObjectId = (obj as OpenElementId)?.Id ?? 0;
    }

    public MessageNumber Number { get; set; }

    [XmlIgnore]
    public object Object { get; set; }

    public string ObjectType { get; set; }

    public int ObjectId { get; set; }

    public string PropertyName { get; set; }

    public string Description { get; set; }

    public OpenMessage InnerMessage { get; set; }

    /// <summary>
    /// Being get-only, Severity is not written by XmlSerializer. A message read back gets its
    /// severity from whether the XML marks it as a WarningMessage, which the XmlInclude above
    /// allows.
    /// </summary>
    public virtual MessageSeverity Severity
    {
      get { return MessageSeverity.Error; }
    }

    /// <summary>
    /// This factory always builds an OpenMessage, so its messages are errors; a warning needs the
    /// WarningMessage constructor.
    /// </summary>
    public static OpenMessage Create(MessageNumber number, object obj, string propertyName, string description = "", OpenMessage innerMessage = null)
    {
      return new OpenMessage(number, obj, propertyName, description, innerMessage);
    }

    /// <summary>
    /// Null parts format as empty text and Trim drops outer spaces. With Error, CheckIfGreater,
    /// ObjectType LoadGroup, PropertyName Psi0 and an empty Description, the result is "Error
    /// CheckIfGreater LoadGroup.Psi0".
    /// </summary>
    public override string ToString()
    {
      return string.Format("{0} {1} {2}.{3} {4}", Severity, Number, ObjectType, PropertyName, Description).Trim();
    }
  }

  public class WarningMessage : OpenMessage
  {
    public WarningMessage()
    {
    }

    /// <summary>
    /// Passes no description or inner message, so these warnings get an empty Description and a
    /// null InnerMessage.
    /// </summary>
    public WarningMessage(MessageNumber number, object obj, string propertyName) : base(number, obj, propertyName)
    {
    }

    public override MessageSeverity Severity
    {
      get { return MessageSeverity.Warning; }
    }
  }

  public class OpenMessages
  {
    public OpenMessages()
    {
      Messages = new List<OpenMessage>();
    }

    public List<OpenMessage> Messages { get; set; }

    /// <summary>
    /// Appends without checks, so duplicates and nulls are kept, and the call fails if Messages has
    /// been set to null.
    /// </summary>
    public void Add(OpenMessage message)
    {
      Messages.Add(message);
    }
  }
}
