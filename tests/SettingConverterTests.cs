/*
 * Checks the text converters that TypeDescriptor finds through each settings class's TypeConverter
 * attribute. Each converter reads "Key:value," fields into the properties. Only EthData's text
 * converts back to the same string; the other classes convert back to fixed labels. A field that
 * cannot be read ends in ArgumentException.
 */
using System;
using System.ComponentModel;
using Utils;
using Xunit;

namespace GDMC.Tests
{
    public class SettingConverterTests
    {
        /// <summary>
        /// Every field ends in a comma, the last one included, and ConvertToString must reproduce
        /// this string exactly.
        /// </summary>
        const string EthText = "Ver:4,IP:192.168.1.20,Mask:255.255.255.0,GW:192.168.1.1,DHCP:1,DNS:192.168.1.2,";

        [Fact]
        public void EthDataTextToObjectAndBack()
        {
            var converter = TypeDescriptor.GetConverter(typeof(EthData));
            var eth = (EthData)converter.ConvertFrom(EthText);
            Assert.Equal(4, eth.ipversion);
            Assert.Equal("192.168.1.20", eth.address);
            Assert.Equal("255.255.255.0", eth.subnetmask);
            Assert.Equal("192.168.1.1", eth.gateway);
            Assert.Equal(1, eth.dhcp);
            Assert.Equal("192.168.1.2", eth.DNS);
            Assert.Equal(EthText, converter.ConvertToString(eth));
        }

        [Fact]
        public void TELHeadTextToObjectAndBack()
        {
            var converter = TypeDescriptor.GetConverter(typeof(TELHead));
            // The short keys PV, Fam, Type and Len fill ushort properties, while the dashed MAC
            // addresses and the IP address stay strings.
            var head = (TELHead)converter.ConvertFrom(
                "PV:1,Fam:3,Type:7,Len:12,Flag:0,Src:00-0A-14-01-02-03,Dst:00-0A-14-04-05-06,IP:192.168.1.20,");
            Assert.Equal(1, head.ProtikolVersion);
            Assert.Equal(3, head.DeviceFamily);
            Assert.Equal(7, head.DeviceType);
            Assert.Equal(12, head.PayloadLenght);
            Assert.Equal(0, head.Flag);
            Assert.Equal("00-0A-14-01-02-03", head.SourceMAC);
            Assert.Equal("00-0A-14-04-05-06", head.DestinationMAC);
            Assert.Equal("192.168.1.20", head.IPAdresse);
            // Converting back gives the fixed label "Header" rather than the fields, so a header
            // does not round-trip through text.
            Assert.Equal("Header", converter.ConvertToString(head));
        }

        [Fact]
        public void IP_SettingTextToObjectAndBack()
        {
            var converter = TypeDescriptor.GetConverter(typeof(IP_Setting));
            var setting = (IP_Setting)converter.ConvertFrom("Active:1,IP:192.168.1.20,Mask:255.255.255.0,GW:192.168.1.1,");
            // Active stays the string "1"; it is not turned into a number or a flag.
            Assert.Equal("1", setting.Active);
            Assert.Equal("192.168.1.20", setting.ip_address);
            Assert.Equal("255.255.255.0", setting.Snamsk);
            Assert.Equal("192.168.1.1", setting.Gateway);
            Assert.Equal("Name Network Interface :", converter.ConvertToString(setting));
        }

        [Fact]
        public void DeviceInfoTextToObjectAndBack()
        {
            var converter = TypeDescriptor.GetConverter(typeof(DeviceInfo));
            var info = (DeviceInfo)converter.ConvertFrom("Name:Box,SW:1.2,HW:3,");
            Assert.Equal("Box", info.Name);
            Assert.Equal("1.2", info.SW_Version);
            Assert.Equal("3", info.HW_Version);
            // The expected label ends in a trailing space and lists property names, not the
            // values.
            Assert.Equal("Name, SW_Version, HW_Version ", converter.ConvertToString(info));
        }

        [Fact]
        public void TextThatCannotBeReadEndsInArgumentException()
        {
            var converter = TypeDescriptor.GetConverter(typeof(EthData));
            // A non-number in the int field DHCP must surface as ArgumentException, not as
            // FormatException.
            Assert.Throws<ArgumentException>(() => converter.ConvertFrom(EthText.Replace("DHCP:1", "DHCP:x")));
        }
    }
}
