using System;
using System.Windows.Forms;
using System.Data.SQLite;
using GDMC;
using WaitWindowDemo;

namespace GDMC
{
   public class tDeviceData
   {
      /// <summary>
      /// Not used in the code shown here. Its name marks it as the number of detections taken to
      /// mean a reboot has finished.
      /// </summary>
      public const int RebootCompleteDetectionCount = 3;

      /// <summary>
      /// Each device holds its own platform and type objects, all starting out UNSPECIFIED.
      /// </summary>
      public HardwarePlatForm hw_plat = new HardwarePlatForm(); // HardwareTyp
      public SoftwarePlatForm sw_plat = new SoftwarePlatForm();
      public string s_pv;      // Prog.-Version
      public string s_df;      // Device Familie
      public string s_dt;      //  Device Typ (Receiver, Builtin)
      public string s_mac;     // MAC-Adresse
      public string s_ip;      // IP-Adresse
      public string s_name;    // interne Bezeichnung des Reglers
      public string s_type;    // aktuell eingestellter Sitetype

      public string s_birth;   // letztes Geburtsdatum

      /// <summary>
      /// Stored as text. The comment gives the range 1–3, but nothing here checks it.
      /// </summary>
      public string s_sequence = "1";  // Uhrzeit-Sequenz (1-3) zur Synchronisierung größerer Anlagen

      public string eth_name;  // Name of Ethernet adapter
      public int    err_num;
      public string gateway;   // Gateway
      public string dhcp;      // DHCP-Mode
      public string DNS;       // DNS-Addresses
      public string s_IPv;     // IP-Version
      public string subnetmask;// Subnetzmaske
      public bool   b_checked; // zur Verarbeitung bei Sucherweiterungen genutzt
      public string sw_version;// Softwareversion
      public string hw_version;// Hardware
      public string err_desc;  // Fehlerbeschreibung

      public bool reboot;      // Reboot-Device
      /// <summary>
      /// Cycle counter used while waiting for a reboot. It is never initialized here, so it starts
      /// at 0.
      /// </summary>
      public ushort rebooticker; // Max cYLCES for reboot wait (errors)
      public DeviceType device_typ = new DeviceType();

      public tDeviceData()
      {
         err_num     = 0;
         // The IP version defaults to "4". The other strings stay null until they are filled in.
         s_IPv       = "4";
         b_checked   = false;
      }

   }



}
