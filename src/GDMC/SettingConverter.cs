/*
 * Provides type converters that let a property grid expand EthData, TELHead, IP_Setting and
 * DeviceInfo objects and build a new instance of each from one line of text. Every ConvertFrom
 * walks the text as a run of "label:value," pairs. It takes each value between a ':' and the next
 * ',' and assigns the values to the new object strictly by position, so the labels themselves are
 * never checked. Any failure while cutting or parsing inside that walk is caught and rethrown as
 * an ArgumentException with a fixed message. Non-string input, and text lacking a first ':' or
 * ',', go to the base ExpandableObjectConverter instead. Only the EthData converter writes its
 * values out; the others display fixed captions.
 */
using System;
using Utils;
using System.ComponentModel;
using System.Globalization;

namespace GDMC
{
    /// <summary>
    /// SettingConverter holds no state or members of its own; it only groups the four nested
    /// converters.
    /// </summary>
    public class SettingConverter
    {
        /// <summary>
        /// Converts EthData to the comma-terminated text built in ConvertTo and parses that same
        /// layout back into a new EthData.
        /// </summary>
        public class ethConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Reports true when EthData itself is the destination type and defers every other
            /// type, string included, to the base converter.
            /// </summary>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(EthData))
                {
                    return true;
                }
                return base.CanConvertTo(context, destinationType);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
                                             object value, Type destinationType)
            {
                // Only an EthData going to string is formatted here; anything else, such as a null
                // value, goes to the base converter.
                if (destinationType == typeof(string) && value is EthData)
                {
                    EthData a = (EthData)value;
                                        
                    return "Ver:" + a.ipversion + ",IP:" + a.address + ",Mask:" + a.subnetmask + ",GW:" + a.gateway +
                           ",DHCP:" + a.dhcp + ",DNS:" + a.DNS + ",";
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context,
                                               CultureInfo culture, object value)
            {
                if (value is string)
                {
                    try
                    {
                        string s = (string)value;
                        int StartName = s.IndexOf(':');
                        int EndName = s.IndexOf(',');
                        // Text with no ':' or no ',' at all skips parsing and reaches
                        // base.ConvertFrom below instead of the ArgumentException.
                        if (StartName != -1 && EndName != -1)
                        {
                            string SipVersion = (s.Substring(StartName + 1, EndName - StartName - 1));
                            // Both searches restart just after the previous comma, so a ':' inside
                            // a value does no harm as long as its label has none; a missing later
                            // ':' or ',' yields -1, which makes Substring throw, and the catch
                            // turns that into an ArgumentException.
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);
                            string ipaddress = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);
                            string SubnetMask = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);
                            string Gateway = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);
                            string DHCP = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);
                            string DNS = (s.Substring(StartName + 1, EndName - StartName - 1));
                            EndName = s.IndexOf(',', EndName + 1);
                            EthData Eth = new EthData();
                            // Int32.Parse throws on a non-numeric version or DHCP value, which
                            // also ends in the ArgumentException; the address, mask, gateway and
                            // DNS texts are stored without any check.
                            Eth.ipversion = Int32.Parse(SipVersion);
                            Eth.address = ipaddress;
                            Eth.subnetmask = SubnetMask;
                            Eth.gateway = Gateway;
                            Eth.dhcp = Int32.Parse(DHCP);
                            Eth.DNS = DNS;
                            
                            return Eth;
                        }
                    }
                    catch
                    {
                        // The original exception is discarded here, so callers see only this fixed
                        // message, whichever step failed.
                        throw new System.ArgumentException(" Name Network Interface kann nicht konvertiert werden");
                    }
                }
                // Reached for non-string input or for a string without a ':' or a ','.
                return base.ConvertFrom(context, culture, value);
            }
        }


        /// <summary>
        /// Parses eight header fields from text, but displays a TELHead only as the caption
        /// "Header", so the displayed text cannot be parsed back.
        /// </summary>
        public class headConverter : ExpandableObjectConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // As in ethConverter, this returns true only when TELHead itself is the
                // destination type.
                if (destinationType == typeof(TELHead))
                {
                    return true;
                }
                return base.CanConvertTo(context, destinationType);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
                                             object value, Type destinationType)
            {
                if (destinationType == typeof(string) && value is TELHead)
                {
                    // The caption is fixed, yet the property grid still lists the header's fields
                    // because the class derives from ExpandableObjectConverter.
                    return "Header";
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context,
                                               CultureInfo culture, object value)
            {
                if (value is string)
                {
                    try
                    {
                        string s = (string)value;
                        // Fields are cut out exactly as in ethConverter, one "label:value," pair
                        // per step, eight pairs in all; anything after the eighth comma is
                        // ignored.
                        int StartName = s.IndexOf(':');
                        int EndName = s.IndexOf(',');
                        if (StartName != -1 && EndName != -1)
                        {
                            string ProtocolVersion = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);                            
                            string FamilySign = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);
                            string TypeSign = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);
                            string PayloadLength = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);
                            string Flag = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);
                            string SourceMAC = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);
                            string DestinationMAC = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);
                            string IPAdresse = (s.Substring(StartName + 1, EndName - StartName - 1));
                            EndName = s.IndexOf(',', EndName + 1);
                            // Field order in the text must be protocol version, device family,
                            // device type, payload length, flag, source MAC, destination MAC, IP
                            // address.
                            TELHead TelHead = new TELHead();
                            // The four UInt16 fields accept only 0 to 65535, so a negative or
                            // larger number makes UInt16.Parse throw and ends in the
                            // ArgumentException; Flag is parsed as Int32, and the MAC and IP texts
                            // are kept exactly as written.
                            TelHead.ProtikolVersion = UInt16.Parse(ProtocolVersion);
                            TelHead.DeviceFamily = UInt16.Parse(FamilySign);
                            TelHead.DeviceType = UInt16.Parse(TypeSign);
                            TelHead.PayloadLenght = UInt16.Parse(PayloadLength);
                            TelHead.Flag = Int32.Parse(Flag);
                            TelHead.SourceMAC = SourceMAC;
                            TelHead.DestinationMAC = DestinationMAC;
                            TelHead.IPAdresse = IPAdresse;

                            return TelHead;
                        }
                    }
                    catch
                    {
                        throw new System.ArgumentException(" Name Network Interface kann nicht konvertiert werden");
                    }
                }
                return base.ConvertFrom(context, culture, value);
            }
        }


        /// <summary>
        /// Reads four text fields into a new IP_Setting, while ConvertTo shows only a fixed label.
        /// </summary>
        public class IP_SettingConverter : ExpandableObjectConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(IP_Setting))
                {
                    return true;
                }
                return base.CanConvertTo(context, destinationType);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
                                             object value, Type destinationType)
            {
                if (destinationType == typeof(string) && value is IP_Setting)
                {
                    // This label has a ':' but no ',', so passing it back to ConvertFrom falls
                    // through to the base converter.
                    return "Name Network Interface :";
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context,
                                               CultureInfo culture, object value)
            {
                if (value is string)
                {
                    try
                    {
                        string s = (string)value;
                        int StartName = s.IndexOf(':');
                        int EndName = s.IndexOf(',');
                        if (StartName != -1 && EndName != -1)
                        {
                            string Active = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);                            
                            string ip_address = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);
                            string Snamsk = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);
                            string Gateway = (s.Substring(StartName + 1, EndName - StartName - 1));
                            IP_Setting IP_Setting = new IP_Setting();
                            IP_Setting.Active = Active;
                            IP_Setting.ip_address = ip_address;
                            IP_Setting.Snamsk = Snamsk;
                            IP_Setting.Gateway = Gateway;
                            return IP_Setting;
                        }
                    }
                    catch
                    {
                        throw new System.ArgumentException(" IP_Setting kann nicht konvertiert werden");
                    }
                }
                return base.ConvertFrom(context, culture, value);
            }
        }
        /// <summary>
        /// Reads Name, SW_Version and HW_Version from three "label:value," pairs, while ConvertTo
        /// shows only a fixed list of the field names.
        /// </summary>
        public class DeviceInfoConverter : ExpandableObjectConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(DeviceInfo))
                {
                    return true;
                }
                return base.CanConvertTo(context, destinationType);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
                                             object value, Type destinationType)
            {
                if (destinationType == typeof(string) && value is DeviceInfo)
                {
                    // This caption has commas but no ':', so it does not parse back through
                    // ConvertFrom.
                    return "Name, SW_Version, HW_Version ";
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context,
                                               CultureInfo culture, object value)
            {
                if (value is string)
                {
                    try
                    {
                        string s = (string)value;
                        // As in the other converters, the ':' search advances for every field, so
                        // each value lies between a ':' and the next ','. Example:
                        // "Name:Box,SW:1.2,HW:3," gives "Box", "1.2" and "3".
                        int StartName = s.IndexOf(':');
                        int EndName = s.IndexOf(',');
                        // Text lacking either character goes on to base.ConvertFrom. A comma after
                        // the HW value is also required: in "Name:Box,SW:1.2,HW:3" the third ','
                        // search returns -1, and the negative length makes Substring throw.
                        if (StartName != -1 && EndName != -1)
                        {
                            string Name = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);
                            string SW_Version = (s.Substring(StartName + 1, EndName - StartName - 1));
                            StartName = s.IndexOf(':', EndName + 1);
                            EndName = s.IndexOf(',', EndName + 1);
                            string HW_Version = (s.Substring(StartName + 1, EndName - StartName - 1));
                            DeviceInfo deviceInfo = new DeviceInfo();
                            deviceInfo.Name = Name;
                            deviceInfo.SW_Version = SW_Version;
                            deviceInfo.HW_Version = HW_Version;
                            return deviceInfo;
                        }
                    }
                    catch
                    {
                        // Any failure from the three Substring calls ends up as this single
                        // exception type and message.
                        throw new System.ArgumentException(" DeviceInfo kann nicht konvertiert werden");
                    }
                }
                return base.ConvertFrom(context, culture, value);
            }
        }
        

 
    }
}
