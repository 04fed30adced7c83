using System.ComponentModel;
using GDMC;

namespace Utils
{
    /// <summary>
    /// IP setting of a network interface, shown and edited in the settings grid.
    /// </summary>
    [TypeConverter(typeof(SettingConverter.IP_SettingConverter))]
    public class IP_Setting
    {
        public string Active { get; set; }
        public string ip_address { get; set; }
        public string Snamsk { get; set; }
        public string Gateway { get; set; }
    }
}
