/*
 * Project snapshot for binary serialization. Every public property is saved and restored by
 * reflection, with the property name as the entry key. An entry that fails to read or write is
 * skipped. A file lacking a property therefore loads with that property's default value, and an
 * unserializable value is simply left out.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.Serialization
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Reflection;
  using System.Runtime.Serialization;
  using Dorrador.App.UnicView.AD.UnicViewAD.ProjectFontResources;
  using Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources;
  using Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources;
  using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
  using Dorrador.Lib.Modbus;
  using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
  using Dorrador.Lib.HelperClasses;

  [Serializable]
  public class SerializedProject : ISerializable
  {
    public string ApplicationVersion { get; set; }

    public UniqueIdMngr UniqueIdMngr { get; set; }

    public List<Screen> Screens { get; set; }

    public ProjectImageResourcesManager ProjectImageResourcesManager { get; set; }

    public ProjectIconResourcesManager ProjectIconResourcesManager { get; set; }

    public ProjectFontResourcesManager ProjectFontResourcesManager { get; set; }

    public SystemConfiguration SystemConfiguration { get; set; }

    public ModbusSettings ModbusSettings { get; set; }

    public Size Resolution { get; set; }

    /// <summary>
    /// The initializer also runs before the deserialization constructor's body, so 0 remains when
    /// the saved data has no entry for this property.
    /// </summary>
    public int ClockWiseRotation { get; set; } = 0;

    public List<ResourceAllocationReport> ResourceAllocationReports { get; set; }

    public OutputFilesTransferSelectionSerializationObject OutputFilesTransferSelectionSerializationObject { get; set; }

    public List<ushort> RamMap { get; set; }

    public SerializedProject(){ }

    public SerializedProject(SerializationInfo info, StreamingContext ctxt)
    {
      foreach (PropertyInfo prop in this.GetType().GetProperties())
      {
        try
        {
          // GetValue throws when the name is missing or the type does not match; the catch then
          // keeps the property's current value.
          prop.SetValue(this, info.GetValue(prop.Name, prop.PropertyType), null);
        }
        catch
        {
          continue;
        }
      }
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      foreach (PropertyInfo prop in this.GetType().GetProperties())
      {
        try
        {
          // A property whose getter throws is left out of the saved data instead of failing the
          // whole save.
          info.AddValue(prop.Name, prop.GetValue(this, null));
        }
        catch
        {
          continue;
        }
      }
    }
  }
}
