using System.ComponentModel;
using GDMC;

namespace Utils
{
    /// <summary>
    /// Header of a telegram, shown and edited in the settings grid.
    /// </summary>
    [TypeConverter(typeof(SettingConverter.headConverter))]
    public class TELHead
    {
        public ushort ProtikolVersion { get; set; }
        public ushort DeviceFamily { get; set; }
        public ushort DeviceType { get; set; }
        public ushort PayloadLenght { get; set; }
        public int Flag { get; set; }
        public string SourceMAC { get; set; }
        public string DestinationMAC { get; set; }
        public string IPAdresse { get; set; }
    }
}
