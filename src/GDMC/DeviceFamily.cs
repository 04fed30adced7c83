using System;
using System.Linq;
using System.Data.SQLite;
using WaitWindowDemo;
using System.Windows.Forms;
using System.Globalization;

namespace GDMC
{
   /// <summary>
   /// Device family code. The same numbers are reused by DeviceType for different devices in each
   /// family.
   /// </summary>
   public class DeviceFamily
   {
      /// <summary>
      /// unspecified Device Family
      /// </summary>
      public const ushort UNSPECIFIED = 0xffff;
      /// <summary>
      /// Device Family Gesysense
      /// </summary>
      public const ushort GESYSENSE = 2;

      /// <summary>
      /// Device Family Easylon
      /// </summary>
      public const ushort EASYLON = 3;

      /// <summary>
      /// unspecified Device Family
      /// </summary>
      public const string TXT_UNSPECIFIED = "Unspecified";
      /// <summary>
      /// Device Family Gesysense
      /// </summary>
      public const string TXT_GESYSENSE = "Gesysense";
      /// <summary>
      /// Device Family Easylon
      /// </summary>
      public const string TXT_EASYLON = "Easylon";
      public ushort sign = UNSPECIFIED;

      public DeviceFamily()
      {
         sign = UNSPECIFIED;
      }
      public DeviceFamily(ushort _sign)
      {
         sign = _sign;
      }
      public DeviceFamily(string _txt)
      {
         txt = _txt;
      }

      /// <summary>
      /// This function converts Hardware Plattform Sign to Device Family sign
      /// </summary>
      /// <param name="guf_hw_plat_sign">sign of hardware plat form</param>
      public void DeviceFamilyFromHardwarePlatForm (ushort guf_hw_plat_sign)
      {
         // Only GDS and TTR4 map to GESYSENSE. Every other code, including UNSPECIFIED and
         // LVR3LVR4, maps to EASYLON. The non-short-circuit | has no side effects here.
         sign = ((guf_hw_plat_sign == GDMC.HardwarePlatForm.GDS) | (guf_hw_plat_sign == GDMC.HardwarePlatForm.TTR4)) ? GESYSENSE : EASYLON;

      }

      /// <summary>
      /// returns if valid or not
      /// </summary>
      /// <param name="_sign">sign to compare</param>
      /// <returns>true, if found in list</returns>
      public bool Valid(ushort _sign)
      {
         // A stored UNSPECIFIED only matches UNSPECIFIED. An UNSPECIFIED argument matches any
         // family.
         if (sign == _sign) return true;
         else if (_sign == UNSPECIFIED) return true;
         return false;
      }

      /// <summary>
      /// returns if valid or not
      /// </summary>
      /// <param name="_fam">object to compare</param>
      /// <returns>true, if found in list</returns>
      public bool Valid(DeviceFamily _fam)
      {
         return Valid(_fam.sign);
      }
      /// <summary>
      /// returns if valid or not
      /// </summary>
      /// <param name="_fam1">object to compare</param>
      /// <param name="_fam2">object to compare</param>
      /// <returns>true, if found in list</returns>
      public static bool operator ==(DeviceFamily _fam1, DeviceFamily _fam2)
      {
         // One-sided match, not equality; a null operand equals only null.
         if ((object)_fam1 == null || (object)_fam2 == null) return (object)_fam1 == (object)_fam2;
         return _fam1.Valid(_fam2.sign);
      }
      /// <summary>
      /// returns if valid or not
      /// </summary>
      /// <param name="_fam1">object to compare</param>
      /// <param name="_fam2">object to compare</param>
      /// <returns>false, if found in list, else return true</returns>
      public static bool operator !=(DeviceFamily _fam1, DeviceFamily _fam2)
      {
         return !(_fam1 == _fam2);
      }

      /// <summary>
      /// property property for sign to txt
      /// </summary>
      public string txt
      {
         get
         {
            string retVal = "";

            switch (sign)
            {
               case GESYSENSE:
                  retVal = TXT_GESYSENSE;
                  break;
               case EASYLON:
                  retVal = TXT_EASYLON;
                  break;
               case UNSPECIFIED:
                  retVal = TXT_UNSPECIFIED;
                  break;
               default:
                  // Unknown family codes are shown in hex, e.g. 5 gives "0005".
                  retVal = sign.ToString("X4");
                  break;
            }
            return retVal;
         }
         set
         {
            // Text is checked by Contains. If nothing matches and the text is not hex, the result
            // is UNSPECIFIED, because a failed TryParse would otherwise leave 0.
            if (value.Contains(TXT_UNSPECIFIED)) sign = UNSPECIFIED;
            else if (value.Contains(TXT_GESYSENSE)) sign = GESYSENSE;
            else if (value.Contains(TXT_EASYLON)) sign = EASYLON;
            else
            {
               if (!UInt16.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture.NumberFormat, out sign)) sign = UNSPECIFIED;
            }
         }
      }

   }
}
