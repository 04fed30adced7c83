/*
 * Pairs a DeviceFamily with a numeric device type code, and matches, names and parses such pairs.
 * Valid and the == operator first compare families through DeviceFamily's own one-sided match,
 * then compare codes. There the two router wildcard codes stand for their four concrete routers,
 * and an UNSPECIFIED argument matches any code. The txt getter picks its name table from Fam.sign
 * and otherwise falls back to four hex digits, and the setter parses text back the same way. Both
 * directions read Fam.sign, so the family must be set before txt is read or written.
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
   /// A device type code only has meaning together with Fam. The same number names different
   /// devices in GESYSENSE and EASYLON, e.g. 3 is Delta 1000 or a 3 port Seldarel LVR2 router.
   /// </summary>
   public class DeviceType
   {
      /// <summary>
      /// As the argument of Valid this code matches any type code; as the instance's own code it
      /// matches only UNSPECIFIED itself.
      /// </summary>
      public const ushort UNSPECIFIED = 0xFFFF;
      public const ushort GesysenseReceiverLANTTR4 = 2;
      public const ushort Delta1000GesySenseLVR2 = 3;
      public const ushort Delta2000GesySenseGDS = 4;

      /// <summary>
      /// Codes 2 to 11 form two generations, each with four routers and one IFSF router; only the
      /// four routers of a generation belong to its wildcard code below.
      /// </summary>
      public const ushort TwoPortRouterSeldarelLVR2 = 2;
      public const ushort ThreePortRouterSeldarelLVR2 = 3;
      public const ushort TwoPortRouterCEAGLVR2 = 4;
      public const ushort ThreePortRouterCEAGLVR2 = 5;
      public const ushort IFSFLONIPRouterLVR2 = 6;
      public const ushort TwoPortRouterSeldarelLVR3 = 7;
      public const ushort ThreePortRouterSeldarelLVR3 = 8;
      public const ushort TwoPortRouterCEAGLVR3 = 9;
      public const ushort ThreePortRouterCEAGLVR3 = 10;
      public const ushort IFSFLONIPRouterLVR3 = 11;
      /// <summary>
      /// 32770 is 0x8000 plus TwoPortRouterSeldarelLVR2 (2) and stands for codes 2 to 5 in Valid;
      /// IFSFLONIPRouterLVR2 (6) is not in the group.
      /// </summary>
      public const ushort TwoorThreePortRouterSeldarelCEAGLVR2 = 32770; // TwoPortRouterSeldarelLVR2, ThreePortRouterSeldarelLVR2, TwoPortRouterCEAGLVR2, ThreePortRouterCEAGLVR2
      /// <summary>
      /// 32775 is 0x8000 plus TwoPortRouterSeldarelLVR3 (7) and stands for codes 7 to 10;
      /// IFSFLONIPRouterLVR3 (11) is not in the group.
      /// </summary>
      public const ushort TwoorThreePortRouterSeldarelCEAGLVR3LVR4 = 32775; // TwoPortRouterSeldarelLVR3, ThreePortRouterSeldarelLVR3, TwoPortRouterCEAGLVR3, ThreePortRouterCEAGLVR3
 
      /// <summary>
      /// The setter finds these texts with Contains in a fixed order, so no text may contain
      /// another or the earlier check would win.
      /// </summary>
      public const string TXT_UNSPECIFIED = "Unspecified";
      public const string TXT_GesysenseReceiverLANTTR4 = "Gesysense Receiver LAN (TTR4)";
      public const string TXT_Delta1000GesySenseLVR2 = "Delta 1000 GESYSENSE (LVR2)";
      public const string TXT_Delta2000GesySenseGDS = "Delta 2000 GESYSENSE (GDS)";
      public const string TXT_TwoPortRouterSeldarelLVR2 = "2 Port Router Seldarel LVR2";
      public const string TXT_ThreePortRouterSeldarelLVR2 = "3 Port Router Seldarel LVR2";
      public const string TXT_TwoPortRouterCEAGLVR2 = "2 Port Router GALMEZO LVR2";
      public const string TXT_ThreePortRouterCEAGLVR2 = "3 Port Router GALMEZO LVR2";
      public const string TXT_IFSFLONIPRouterLVR2 = "IFSF LON/IP Router LVR2";
      public const string TXT_TwoPortRouterSeldarelLVR3 = "2 Port Router Seldarel LVR3";
      public const string TXT_ThreePortRouterSeldarelLVR3 = "3 Port Router Seldarel LVR3";
      public const string TXT_TwoPortRouterCEAGLVR3 = "2 Port Router GALMEZO LVR3";
      public const string TXT_ThreePortRouterCEAGLVR3 = "3 Port Router GALMEZO LVR3";
      public const string TXT_IFSFLONIPRouterLVR3 = "IFSF LON/IP Router LVR3";
      public const string TXT_TwoorThreePortRouterSeldarelCEAGLVR2 = "2/3 Port Router Seldarel/GALMEZO LVR2";
      public const string TXT_TwoorThreePortRouterSeldarelCEAGLVR3LVR4 = "2/3 Port Router Seldarel/GALMEZO LVR3/LVR4";

      public ushort sign = UNSPECIFIED;
      /// <summary>
      /// Each instance owns its own DeviceFamily, which the two-argument constructors overwrite; a
      /// new DeviceType starts with both codes UNSPECIFIED.
      /// </summary>
      public DeviceFamily Fam = new DeviceFamily();


      public DeviceType()
      {
         sign = UNSPECIFIED;
      }
      public DeviceType(ushort _Famsign, ushort _sign)
      {
         Fam.sign = _Famsign;
         sign = _sign;
      }
      public DeviceType(string _Famtxt, string _txt)
      {
         // Fam.txt must be assigned before txt because the txt setter chooses its name table from
         // Fam.sign. With the order swapped, a text such as "3 Port Router Seldarel LVR2" would
         // find no table, fail the hex parse and end as UNSPECIFIED.
         Fam.txt = _Famtxt;
         txt = _txt;
      }

      public bool Valid(DeviceFamily _fam, ushort _sign)
      {
         // DeviceFamily's != is true unless both signs are equal or _fam is UNSPECIFIED. An
         // unspecified family argument therefore admits every family, while a null _fam returns
         // false.
         if (Fam != _fam) return false;
         // Example with both families EASYLON: sign 32770 against _sign 4 passes the first group
         // check, sign 4 against _sign 32770 passes the second, and sign 6 against _sign 32770
         // falls through to false.
         if (sign == _sign) return true;
         if (sign == TwoorThreePortRouterSeldarelCEAGLVR2) 
         {
            if (_sign == TwoPortRouterSeldarelLVR2 || _sign == ThreePortRouterSeldarelLVR2 || _sign == TwoPortRouterCEAGLVR2 || _sign == ThreePortRouterCEAGLVR2) return true;
         }
         if (_sign == TwoorThreePortRouterSeldarelCEAGLVR2)
         {
            if (sign == TwoPortRouterSeldarelLVR2 || sign == ThreePortRouterSeldarelLVR2 || sign == TwoPortRouterCEAGLVR2 || sign == ThreePortRouterCEAGLVR2) return true;
         }
         if (sign == TwoorThreePortRouterSeldarelCEAGLVR3LVR4)
         {
            if (_sign == TwoPortRouterSeldarelLVR3 || _sign == ThreePortRouterSeldarelLVR3 || _sign == TwoPortRouterCEAGLVR3 || _sign == ThreePortRouterCEAGLVR3) return true;
         }
         if (_sign == TwoorThreePortRouterSeldarelCEAGLVR3LVR4)
         {
            if (sign == TwoPortRouterSeldarelLVR3 || sign == ThreePortRouterSeldarelLVR3 || sign == TwoPortRouterCEAGLVR3 || sign == ThreePortRouterCEAGLVR3) return true;
         }
         // Only the argument side is a catch-all: sign 3 against _sign 0xFFFF is true, but sign
         // 0xFFFF against _sign 3 is false.
         if (_sign == UNSPECIFIED) return true;
         return false;
      }
      /// <summary>
      /// Prüft, ob der übergebene Gerätetyp gültig ist.
      /// Bei 0x8002 und 0x8007 sind die jeweiligen 2/3 Port Router gültig
      /// Bei 0xFFFF sind alle gültig.
      /// </summary>
      /// <param name="_hw">zu prüfender Gerätetyp</param>
      /// <returns>true, wenn der Gerätetyp gültig ist</returns>
      public bool Valid(DeviceType _hw)
      {
         // Reads _hw.Fam directly, so a null argument throws a NullReferenceException rather than
         // returning false.
         return Valid(_hw.Fam, _hw.sign);
      }

      /// <summary>
      /// Prüft, ob die Gerätetypen auf beiden Object suf Gleichheit entsprechend der Regeln für die Methode Valid sind
      /// </summary>
      /// <param name="_hw1">Object 1</param>
      /// <param name="_hw2">Object 2</param>
      /// <returns>true, wenn der Gerätetyp gültig ist</returns>
      public static bool operator ==(DeviceType _hw1, DeviceType _hw2)
      {
         // Checks both family and type with one-sided matching. A null operand equals only null.
         if ((object)_hw1 == null || (object)_hw2 == null) return (object)_hw1 == (object)_hw2;
         // The left operand acts as the instance, so (EASYLON, 2) == (EASYLON, UNSPECIFIED) is
         // true and the reverse is false. This class overrides neither Equals nor GetHashCode, so
         // collections still compare references.
         return _hw1.Valid(_hw2.Fam, _hw2.sign);
      }
      /// <summary>
      /// Prüft, ob die Gerätetypen auf beiden Object suf Ungleichheit entsprechend der Regeln für die Methode Valid sind
      /// </summary>
      /// <param name="_hw1">Object 1</param>
      /// <param name="_hw2">Object 2</param>
      /// <returns>true, wenn der Gerätetyp nicht gültig ist</returns>
      public static bool operator !=(DeviceType _hw1, DeviceType _hw2)
      {
         // Negating the match keeps the same null handling and the same one-sided direction.
         return !(_hw1 == _hw2);
      }



      /// <summary>
      /// Diese Property wandelt den DeviceType in einen Klartext oder, wo nötig, in eine Hexadezimalzahl und zurück.
      /// </summary>
      public string txt
      {
         get
         {
            string retVal = "";

            // This is checked before the family, so UNSPECIFIED reads as "Unspecified" whatever
            // Fam holds.
            if (sign == UNSPECIFIED) { retVal = TXT_UNSPECIFIED; return retVal; }

            // Any family other than GESYSENSE or EASYLON, UNSPECIFIED included, has no name table
            // and yields the hex form.
            switch (Fam.sign)
            {
               case DeviceFamily.GESYSENSE:

                  switch (sign)
                  {
                     case GesysenseReceiverLANTTR4:
                        retVal = TXT_GesysenseReceiverLANTTR4;
                        break;
                     case Delta1000GesySenseLVR2:
                        retVal = TXT_Delta1000GesySenseLVR2;
                        break;
                     case Delta2000GesySenseGDS:
                        retVal = TXT_Delta2000GesySenseGDS;
                        break;
                     default:
                        // Example: GESYSENSE with sign 5 gives "0005", which the setter parses
                        // back to 5.
                        retVal = sign.ToString("X4"); // Wert hexadezimal ausgeben
                        break;
                  }


                  break;

               case DeviceFamily.EASYLON:
                  switch (sign)
                  {
                     case TwoPortRouterSeldarelLVR2:
                        retVal = TXT_TwoPortRouterSeldarelLVR2;
                        break;
                     case ThreePortRouterSeldarelLVR2:
                        retVal = TXT_ThreePortRouterSeldarelLVR2;
                        break;
                     case TwoPortRouterCEAGLVR2:
                        retVal = TXT_TwoPortRouterCEAGLVR2;
                        break;
                     case ThreePortRouterCEAGLVR2:
                        retVal = TXT_ThreePortRouterCEAGLVR2;
                        break;
                     case IFSFLONIPRouterLVR2:
                        retVal = TXT_IFSFLONIPRouterLVR2;
                        break;
                     case TwoPortRouterSeldarelLVR3:
                        retVal = TXT_TwoPortRouterSeldarelLVR3;
                        break;
                     case ThreePortRouterSeldarelLVR3:
                        retVal = TXT_ThreePortRouterSeldarelLVR3;
                        break;
                     case TwoPortRouterCEAGLVR3:
                        retVal = TXT_TwoPortRouterCEAGLVR3;
                        break;
                     case ThreePortRouterCEAGLVR3:
                        retVal = TXT_ThreePortRouterCEAGLVR3;
                        break;
                     
                     // The wildcard codes have names only under EASYLON; under GESYSENSE, 32770
                     // prints as "8002".
                     case TwoorThreePortRouterSeldarelCEAGLVR2:    // Two Three Router
                        retVal = TXT_TwoorThreePortRouterSeldarelCEAGLVR2;
                        break;
                     case TwoorThreePortRouterSeldarelCEAGLVR3LVR4:
                        retVal = TXT_TwoorThreePortRouterSeldarelCEAGLVR3LVR4;
                        break;
                     case IFSFLONIPRouterLVR3:
                        retVal = TXT_IFSFLONIPRouterLVR3;
                        break;
                     default:
                        retVal = sign.ToString("X4"); // Wert hexadezimal ausgeben
                        break;
                  }
                  break;

               default:
                  retVal = sign.ToString("X4"); // Wert hexadezimal ausgeben
                  break;
            }
            return retVal;
         }
         set
         {
            // Contains is case-sensitive and matches anywhere in the text, so any text that
            // includes "Unspecified" resets the code; a null value throws here.
            if (value.Contains(TXT_UNSPECIFIED)) { sign = UNSPECIFIED; return; }

            // Names are looked up only in the current family's table; a name from the other family
            // falls through to the hex parse and becomes UNSPECIFIED.
            switch(Fam.sign)
            {
               case DeviceFamily.GESYSENSE:

                  // Each match returns at once; otherwise the hex parse below would overwrite
                  // sign, and since a name is not hex, it would become UNSPECIFIED.
                  if (value.Contains(TXT_GesysenseReceiverLANTTR4)) { sign = DeviceType.GesysenseReceiverLANTTR4; return; }
                  else if (value.Contains(TXT_Delta1000GesySenseLVR2)) { sign = DeviceType.Delta1000GesySenseLVR2; return; }
                  else if (value.Contains(TXT_Delta2000GesySenseGDS)) { sign = DeviceType.Delta2000GesySenseGDS; return; }
                     
                  break;

               case DeviceFamily.EASYLON:
                     if (value.Contains(TXT_TwoPortRouterSeldarelLVR2)) { sign = DeviceType.TwoPortRouterSeldarelLVR2; return; }
                     else if (value.Contains(TXT_ThreePortRouterSeldarelLVR2)) { sign = DeviceType.ThreePortRouterSeldarelLVR2; return; }
                     else if (value.Contains(TXT_TwoPortRouterCEAGLVR2)) { sign = DeviceType.TwoPortRouterCEAGLVR2; return; }
                     else if (value.Contains(TXT_ThreePortRouterCEAGLVR2)) { sign = DeviceType.ThreePortRouterCEAGLVR2; return; }
                     else if (value.Contains(TXT_IFSFLONIPRouterLVR2)) { sign = DeviceType.IFSFLONIPRouterLVR2; return; }
                     else if (value.Contains(TXT_TwoPortRouterSeldarelLVR3)) { sign = DeviceType.TwoPortRouterSeldarelLVR3; return; }
                     else if (value.Contains(TXT_ThreePortRouterSeldarelLVR3)) { sign = DeviceType.ThreePortRouterSeldarelLVR3; return; }
                     else if (value.Contains(TXT_TwoPortRouterCEAGLVR3)) { sign = DeviceType.TwoPortRouterCEAGLVR3; return; }
                     else if (value.Contains(TXT_ThreePortRouterCEAGLVR3)) { sign = DeviceType.ThreePortRouterCEAGLVR3; return; }
                     
                     
                     else if (value.Contains(TXT_TwoorThreePortRouterSeldarelCEAGLVR2)) { sign = DeviceType.TwoorThreePortRouterSeldarelCEAGLVR2; return; }
                     else if (value.Contains(TXT_TwoorThreePortRouterSeldarelCEAGLVR3LVR4)) { sign = DeviceType.TwoorThreePortRouterSeldarelCEAGLVR3LVR4; return; }
                     else if (value.Contains(TXT_IFSFLONIPRouterLVR3)) { sign = DeviceType.IFSFLONIPRouterLVR3; return; }

                  break;
            }
            // HexNumber accepts plain hex digits with optional surrounding white space, such as
            // "8002" for 32770, but rejects a "0x" prefix and values above FFFF. TryParse writes 0
            // on failure, so the reset keeps bad text from becoming code 0.
            if (!UInt16.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture.NumberFormat, out sign)) sign = UNSPECIFIED;
         }
      }

   }
}
