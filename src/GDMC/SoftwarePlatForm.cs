/*
 * Maps software platform codes to display names and back, and matches them like HardwarePlatForm
 * but without wildcard codes: Valid accepts an equal code or an UNSPECIFIED argument. The string
 * constructor and the txt setter share one parser, so any text it cannot read ends as UNSPECIFIED.
 */
using System;
using System.Linq;
using System.Data.SQLite;
using WaitWindowDemo;
using System.Windows.Forms;
using System.Globalization;


namespace GDMC
{
   /// <summary>
   /// Klasse für die Software-Plattfrom auf der MDMP
   /// </summary>
   public class SoftwarePlatForm
   {
      /// <summary>
      /// Software unbekannt
      /// </summary>
      public const ushort UNSPECIFIED = 0xFFFF;

      /// <summary>
      /// NONE is 0 and distinct from UNSPECIFIED (0xFFFF); each has its own name.
      /// </summary>
      public const ushort NONE = 0x0000;
      public const ushort CE5 = 0x0001;
      public const ushort CE6 = 0x0002;
      public const ushort WINDOWS = 0x0003;

      public const string TXT_UNSPECIFIED = "Unspecified";
      public const string TXT_NONE = "None";
      public const string TXT_CE5 = "CE5";
      public const string TXT_CE6 = "CE6";
      public const string TXT_WINDOWS = "Windows";

      /// <summary>
      /// Analog zur HardwarePlatform
      /// </summary>
      public ushort sign = UNSPECIFIED;

      /// <summary>
      /// Konstruktor
      /// </summary>
      public SoftwarePlatForm()
      {
         sign = UNSPECIFIED;
      }
      /// <summary>
      /// Konstruktor
      /// </summary>
      public SoftwarePlatForm(ushort _sign)
      {
         sign = _sign;
      }
      /// <summary>
      /// Konstruktor
      /// </summary>
      public SoftwarePlatForm(string _txt)
      {
         // This goes through the txt setter, so "CE6" and "0002" both give 2.
         txt = _txt;
      }

      /// <summary>
      /// Analog zur HardwarePlatform
      /// </summary>
      public bool Valid(ushort _sign)
      {
         // Example: a CE6 instance (2) matches 2 and 0xFFFF but not 1, while an UNSPECIFIED
         // instance matches only 0xFFFF.
         if (sign == _sign) return true;
         else if (_sign == UNSPECIFIED) return true;
         return false;
      }

      /// <summary>
      /// Analog zur HardwarePlatform
      /// </summary>
      public bool Valid(SoftwarePlatForm _hw)
      {
         return Valid(_hw.sign);
      }
      /// <summary>
      /// Analog zur HardwarePlatform
      /// </summary>
      public static bool operator ==(SoftwarePlatForm _hw1, SoftwarePlatForm _hw2)
      {
         // Same one-sided matching and the same null handling as HardwarePlatForm.
         if ((object)_hw1 == null || (object)_hw2 == null) return (object)_hw1 == (object)_hw2;
         // The match is one-sided: CE5 == UNSPECIFIED is true, but UNSPECIFIED == CE5 is false.
         return _hw1.Valid(_hw2.sign);
      }
      /// <summary>
      /// Analog zur HardwarePlatform
      /// </summary>
      public static bool operator !=(SoftwarePlatForm _hw1, SoftwarePlatForm _hw2)
      {
         return !(_hw1 == _hw2);
      }

      /// <summary>
      /// Analog zur HardwarePlatform
      /// </summary>
      public string txt
      {
         get
         {
            string retVal = "";

            switch (sign)
            {
               case NONE:
                  retVal = TXT_NONE;
                  break;
               case CE5:
                  retVal = TXT_CE5;
                  break;
               case CE6:
                  retVal = TXT_CE6;
                  break;
               case WINDOWS:
                  retVal = TXT_WINDOWS;
                  break;
               case UNSPECIFIED:
                  retVal = TXT_UNSPECIFIED;
                  break;
               // Unknown codes print as four hex digits; for example 0x0010 gives "0010", which
               // the setter parses back to 16.
               default:
                  retVal = sign.ToString("X4");
                  break;
            }
            return retVal;
         }
         set
         {
            // Names are matched with case-sensitive Contains and the first hit wins, so "windows"
            // in lower case is not found and, not being hex, becomes UNSPECIFIED.
            if (value.Contains(TXT_UNSPECIFIED)) sign = UNSPECIFIED;
            else if (value.Contains(TXT_NONE)) sign = NONE;
            else if (value.Contains(TXT_CE5)) sign = CE5;
            else if (value.Contains(TXT_CE6)) sign = CE6;
            else if (value.Contains(TXT_WINDOWS)) sign = WINDOWS;
            else
            {
               // TryParse sets sign to 0 (NONE) when it fails, so the reset keeps bad text from
               // reading as NONE.
               if (!UInt16.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture.NumberFormat, out sign)) sign = UNSPECIFIED;
            }
         }
      }
   }
}
