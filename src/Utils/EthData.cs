using System.ComponentModel;
using GDMC;

namespace Utils
{
    /// <summary>
    /// Ethernet settings of a device interface, shown and edited in the settings grid.
    /// </summary>
    [TypeConverter(typeof(SettingConverter.ethConverter))]
    public class EthData
    {
        public int ipversion { get; set; }
        public string address { get; set; }
        public string subnetmask { get; set; }
        public string gateway { get; set; }
        public int dhcp { get; set; }
        public string DNS { get; set; }
    }
}
