using System.ComponentModel;
using GDMC;

namespace Utils
{
    /// <summary>
    /// Name and versions of a device, shown and edited in the settings grid.
    /// </summary>
    [TypeConverter(typeof(SettingConverter.DeviceInfoConverter))]
    public class DeviceInfo
    {
        public string Name { get; set; }
        public string SW_Version { get; set; }
        public string HW_Version { get; set; }
    }
}
