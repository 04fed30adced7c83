using System;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Data.SQLite;
using WaitWindowDemo;

namespace GDMC
{
   /// <summary>
   /// Klasse für die Hardwareplattform der GDMP
   /// </summary>
   public class HardwarePlatForm
   {
      /// <summary>
      /// Hardware unbekannt
      /// </summary>
      public const ushort UNSPECIFIED = 0xFFFF;

      /// <summary>
      /// Hardware Windows
      /// </summary>
      public const ushort WINDOWS = 0x0000;
      /// <summary>
      /// Hardware LVR2
      /// </summary>
      public const ushort LVR2 = 0x0001;
      /// <summary>
      /// Hardware GDS
      /// </summary>
      public const ushort GDS = 0x0002;
      /// <summary>
      /// Hardware LVR3
      /// </summary>
      public const ushort LVR3 = 0x0003;
      /// <summary>
      /// Hardware TTR4
      /// </summary>
      public const ushort TTR4 = 0x0004;
      /// <summary>
      /// Hardware LVR4
      /// </summary>
      public const ushort LVR4 = 0x0005;
      /// <summary>
      /// Hardware Wildcard für LVR3 und LVR4
      /// </summary>
      public const ushort LVR3LVR4 = 0x8003;

      /// <summary>
      /// Hardware unbekannt
      /// </summary>
      public const string TXT_UNSPECIFIED = "Unspecified";

      /// <summary>
      /// Hardware Windows
      /// </summary>
      public const string TXT_WINDOWS = "Windows";
      /// <summary>
      /// Hardware LVR2
      /// </summary>
      public const string TXT_LVR2 = "LVR2";
      /// <summary>
      /// Hardware GDS
      /// </summary>
      public const string TXT_GDS = "GDS";
      /// <summary>
      /// Hardware LVR3
      /// </summary>
      public const string TXT_LVR3 = "LVR3";
      /// <summary>
      /// Hardware TTR4
      /// </summary>
      public const string TXT_TTR4 = "TTR4";
      /// <summary>
      /// Hardware LVR4
      /// </summary>
      public const string TXT_LVR4 = "LVR4";
      /// <summary>
      /// Hardware Wildcard LVR3 / LVR4
      /// </summary>
      public const string TXT_LVR3LVR4 = "LVR3/LVR4";

      /// <summary>
      /// Hardware Plattform als numerischer Wert
      /// </summary>
      public ushort sign = UNSPECIFIED;

      /// <summary>
      /// Konstruktor
      /// </summary> 
      public HardwarePlatForm()
      {
         sign = UNSPECIFIED;
      }      

      /// <summary>
      /// Konstruktor
      /// </summary> 
      public HardwarePlatForm(ushort _sign)
      {
         // No range check: any ushort is accepted, and codes without a name are shown by txt as
         // four hex digits.
         sign = _sign;
      }

      /// <summary>
      /// Konstruktor
      /// </summary> 
      public HardwarePlatForm(string _txt)
      {
         // Goes through the txt setter, so unknown text that is not valid hex ends up as
         // UNSPECIFIED rather than throwing.
         txt = _txt;
      }
      /// <summary>
      /// Prüft, ob die übergebenen Schnittstelle gültig ist.
      /// Bei bestimmten Funktionen ist der Wert 0x8003 oder 0xFFFF gültig.
      /// Bei 0x8003 sind sowohl LVR3 oder LVR4 gültig
      /// Bei 0xFFFF sind alle gültig.
      /// </summary>
      /// <param name="_sign">zu prüfende Schnittstelle</param>
      /// <returns>true, wenn die Schnittstelle gültig ist</returns>
      public bool Valid(ushort _sign)
      {
         // The rule is not symmetric: UNSPECIFIED in the argument matches anything, but
         // UNSPECIFIED held in sign only matches an argument that is also UNSPECIFIED.
         if (sign == _sign) return true;
         // The LVR3LVR4 wildcard matches in either direction, so a stored wildcard accepts LVR3 or
         // LVR4 and a passed wildcard accepts a stored LVR3 or LVR4.
         if (sign == LVR3LVR4)
         {
            if (_sign == LVR4 || _sign == LVR3) return true;
         }
         if (_sign == LVR3LVR4)
         {
            if (sign == LVR4 || sign == LVR3) return true;
         }
         if (_sign == UNSPECIFIED) return true;
         return false;
      }
      /// <summary>
      /// Prüft, ob die übergebenen Schnittstelle gültig ist.
      /// Bei 0x8003 sind sowohl LVR3 oder LVR4 gültig
      /// Bei 0xFFFF sind alle gültig.
      /// </summary>
      /// <param name="_hw">zu prüfende Schnittstelle</param>
      /// <returns>true, wenn die Schnittstelle gültig ist</returns>
      public bool Valid(HardwarePlatForm _hw)
      {
         // Throws NullReferenceException when _hw is null.
         return Valid(_hw.sign);
      }

      /// <summary>
      /// Prüft, ob die Schnittstellen auf beiden Object suf Gleichheit entsprechend der Regeln für die Methode Valid sind
      /// </summary>
      /// <param name="_hw1">Object 1</param>
      /// <param name="_hw2">Object 2</param>
      /// <returns>true, wenn die Schnittstelle gültig ist</returns>
      public static bool operator ==(HardwarePlatForm _hw1, HardwarePlatForm _hw2)
      {
         // Matching, not equality: a == b can differ from b == a when only one side is
         // UNSPECIFIED. Equals and GetHashCode keep reference semantics. A null operand
         // equals only null.
         if ((object)_hw1 == null || (object)_hw2 == null) return (object)_hw1 == (object)_hw2;
         return _hw1.Valid(_hw2.sign);
      }
      /// <summary>
      /// Prüft, ob die Schnittstellen auf beiden Object suf Ungleichheit entsprechend der Regeln für die Methode Valid sind
      /// </summary>
      /// <param name="_hw1">Object 1</param>
      /// <param name="_hw2">Object 2</param>
      /// <returns>true, wenn die Schnittstelle nicht gültig ist</returns>
      public static bool operator !=(HardwarePlatForm _hw1, HardwarePlatForm _hw2)
      {
         return !(_hw1 == _hw2);
      }

      /// <summary>
      /// Diese Property wandelt die HardwarePlatform in einen Klartext oder, wo nötig, in eine Hexadezimalzahl und zurück.
      /// </summary>
      public string txt
      {
         get
         {
            string retVal = "";

            switch (sign)
            {
               case WINDOWS:
                  retVal = TXT_WINDOWS;
                  break;
               case LVR2:
                  retVal = TXT_LVR2;
                  break;
               case GDS:
                  retVal = TXT_GDS;
                  break;
               case LVR3:
                  retVal = TXT_LVR3;
                  break;
               case TTR4:
                  retVal = TXT_TTR4;
                  break;
               case LVR4:
                  retVal = TXT_LVR4;
                  break;
               case LVR3LVR4:
                  retVal = TXT_LVR3LVR4;
                  break;
               case UNSPECIFIED:
                  retVal = TXT_UNSPECIFIED;
                  break;
               default:
                  // Unknown codes come out as four uppercase hex digits, e.g. 0x0010 gives "0010".
                  // The setter reads this form back to the same value.
                  retVal = sign.ToString("X4");
                  break;
            }
            return retVal;
         }
         set
         {
            // Matching uses Contains, so surrounding text is allowed. The order matters:
            // "LVR3/LVR4" contains "LVR3" and "LVR4", so the wildcard has to be tested before
            // either of them. A null value throws.
            if      (value.Contains(TXT_UNSPECIFIED)) sign = UNSPECIFIED;
            else if (value.Contains(TXT_WINDOWS))     sign = WINDOWS;
            else if (value.Contains(TXT_LVR2))        sign = LVR2;
            else if (value.Contains(TXT_GDS))         sign = GDS;
            else if (value.Contains(TXT_LVR3LVR4))    sign = LVR3LVR4;
            else if (value.Contains(TXT_LVR3))        sign = LVR3;
            else if (value.Contains(TXT_TTR4))        sign = TTR4;
            else if (value.Contains(TXT_LVR4))        sign = LVR4;
            else
            {
               // Hex parse with no "0x" prefix allowed. On failure TryParse sets sign to 0
               // (WINDOWS) first, so the explicit reset to UNSPECIFIED is needed.
               if (!UInt16.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture.NumberFormat, out sign)) sign = UNSPECIFIED;
            }
         }
      }

   }
}
