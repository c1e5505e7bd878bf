using System;
using System.Data;
using System.IO;
using System.Xml.Serialization.Advanced;
using System.Data.SqlClient;

namespace Garvedex.NortaDor
{
    public class Commons
    {
        /// <summary>
        /// Version der ausführbaren Datei
        /// </summary>
        public static string ExeVersion { get; set; } = "1.002";
        /// <summary>
        /// Verbindungs-Timeout in Sekunden
        /// </summary>
        public static string ConnectionTimeOut { get; set; } = "120";
        /// <summary>
        /// Name des SQL-Servers
        /// </summary>
        public static string ServerName { get; set; }
        /// <summary>
        /// Benutzername direkter Garvedex Verbindung
        /// </summary>
        public static string GarvedexUser { get; set; }
        /// <summary>
        /// Passwort direkter Garvedex Verbindung
        /// </summary>
        public static string GarvedexPwd { get; set; }
        /// <summary>
        /// Datenbankname direkter Garvedex Verbindung
        /// </summary>
        public static string DatabaseName { get; set; }
        /// <summary>
        /// SQL-Verbindungsobjekt
        /// </summary>
        public static SqlConnection sCon { get; set; }
        /// <summary>
        /// DRAROTEC-Bank Benutzername
        /// </summary>
        public static string DRAROTECUser { get; set; }
        /// <summary>
        /// DRAROTEC-Bank Passwort
        /// </summary>
        public static string DRAROTECPwd { get; set; }
        /// <summary>
        /// Address of the DRAROTEC upload service, ending in "/"; when unset, the service's own address is used
        /// </summary>
        public static string DRAROTECHost { get; set; }
        /// <summary>
        /// Tubotec-Temperatur per DRAROTEC-Bank
        /// </summary>
        public static string DrarotecTTU { get; set; }
        /// <summary>
        /// Vollständiger Pfad wohin Log-Dateien abgespeichert werden
        /// </summary>
        public static string LogFilePath { get; set; }
        /// <summary>
        /// Vollständiger Pfad wohin XML Datei abgeschrieben werden soll
        /// </summary>
        public static string XMLuploadPath { get; set; }
        /// <summary>
        /// Wenn keine Mailfunktion verfügbar ist sollen die Anhänge trotzdem archiviert werden
        /// </summary>
        public static string AttachmentFile { get; set; }
        /// <summary>
        /// Pflege Liste der ICD-Codes als String für den Upload
        /// </summary>
        public static string ICDcodes { get; set; }
        /// <summary>
        /// Studie auf deren Basis der XML-Export erfolgen soll.
        /// </summary>
        public static string StudyName { get; set; }
        /// <summary>
        /// Studienname auf deren Basis der XML-Export erfolgen soll.
        /// </summary>
        public static string SelectedStudyID { get; set; }
        /// <summary>
        /// Studien-Index auf deren Basis der XML-Export erfolgen soll.
        /// </summary>
        public static string SelectedStudyIndex { get; set; }
        /// <summary>
        /// Flag, wenn Mailprogramm auf OS-Level nicht vorhanden ist
        /// </summary>
        public static bool Is_NoMailClient_OnBoard { get; set; }

        /// <summary>
        /// Kreisbezeichnung, für die die anliegenden Exceldateien exportiert werden sollen
        /// </summary>
        public static string CityCode { get; set; }
        /// <summary>
        /// Studie aus der die Probeninformationen entnommen und überragen werden sollen
        /// </summary>
        public static string SelectedResearchStudy { get; set; }
        /// <summary>
        /// Aktuell zu exportierende XML-Datei.
        /// </summary>
        public static string CurrentXMLfileToExport { get; set; }
        /// <summary>
        /// Nur XML-Export-File erstellen 
        /// </summary>
        public static bool OnlyXMLCreation { get; set; }

        /// <summary>
        /// Vollständigen Pfad des zu erstellenden XMLs mit Zeitstempel angeben
        /// </summary>
        public static void BuildXMLFileName()
        {
            // The file name carries the local time to the second, so two builds within the same
            // second produce the same path. XMLuploadPath must be set first; Path.Combine throws
            // on null.
            CurrentXMLfileToExport = Path.Combine(XMLuploadPath, @"HEnRYtoVELNOVO_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml");
        }

    }

    public class Converts
    {
        /// <summary>
        /// Konvertiert Garvedex Probenart auf DRAROTEC-Bank Format/Wert. Liefert LIQUID_OTH im Fehlerfall
        /// </summary>
        /// <param name="SampleTypeID"></param>
        /// <returns></returns>
        public static string SamleTypeToDRAROTEC(string SampleTypeID)
        {
            // Any input that is null, empty or not an integer keeps this fallback, as does every
            // code not listed below.
            string strRet = "LIQUID_OTH";
            int tok = 0;
            if (!string.IsNullOrEmpty(SampleTypeID) && int.TryParse(SampleTypeID, out tok))
            {
                switch (tok)
                {
                    // Codes 0 and 10 both map to UNKNOWN rather than to the fallback;
                    // SampleKindToDRAROTEC also treats them as liquid.
                    case 0:
                        strRet = "UNKNOWN";
                        break;
                    case 1:
                        strRet = "LIQUID_EDTA";
                        break;
                    case 3:
                        strRet = "LIQUID_SAL";
                        break;
                    // Codes 4 and 6 both map to LIQUID_STO_NAT, while 16, 148 and 152 map to
                    // LIQUID_STO_STA.
                    case 4:
                        strRet = "LIQUID_STO_NAT";
                        break;
                    case 5:
                        strRet = "LIQUID_URI";
                        break;
                    case 6:
                        strRet = "LIQUID_STO_NAT";
                        break;
                    case 7:
                        strRet = "LIQUID_BC";
                        break;
                    case 8:
                        strRet = "LIQUID_PLA";
                        break;
                    case 9:
                        strRet = "LIQUID_SER";
                        break;
                    case 10:
                        strRet = "UNKNOWN";
                        break;
                    case 11:
                        strRet = "LIQUID_PBMC";
                        break;
                    case 12:
                        strRet = "LIQUID_SER";
                        break;
                    case 13:
                        strRet = "LIQUID_SER";
                        break;
                    case 14:
                        strRet = "LIQUID_SER";
                        break;
                    case 15:
                        strRet = "LIQUID_SER";
                        break;
                    case 16:
                        strRet = "LIQUID_STO_STA";
                        break;
                    case 17:
                        strRet = "LIQUID_SER";
                        break;
                    case 18:
                        strRet = "LIQUID_SER";
                        break;
                    case 19:
                        strRet = "LIQUID_EDTA";
                        break;
                    case 20:
                        strRet = "LIQUID_PLA";
                        break;
                    case 21:
                        strRet = "LIQUID_CIT";
                        break;
                    case 29:
                        strRet = "LIQUID_HEP";
                        break;
                    case 48:
                        strRet = "LIQUID_OTH";
                        break;
                    case 49:
                        strRet = "LIQUID_OTH";
                        break;
                    // Only 54 and 140 give a TISSUE_ value here; SampleKindToDRAROTEC must list the
                    // same codes so that kind and type agree.
                    case 54:
                        strRet = "TISSUE_OTH";
                        break;
                    case 58:
                        strRet = "LIQUID_SER";
                        break;
                    case 67:
                        strRet = "LIQUID_BAL";
                        break;
                    case 80:
                        strRet = "LIQUID_HEP";
                        break;
                    case 133:
                        strRet = "LIQUID_BAL";
                        break;
                    case 140:
                        strRet = "TISSUE_OTH";
                        break;
                    case 144:
                        strRet = "LIQUID_SER";
                        break;
                    case 148:
                        strRet = "LIQUID_STO_STA";
                        break;
                    case 150:
                        strRet = "LIQUID_BAL";
                        break;
                    case 151:
                        strRet = "LIQUID_PHL";
                        break;
                    case 152:
                        strRet = "LIQUID_STO_STA";
                        break;
                    case 153:
                        strRet = "LIQUID_FEC";
                        break;
                    case 155:
                        strRet = "LIQUID_URI";
                        break;
                    // Codes 192 through 200 all map to LIQUID_SAL, as does code 3.
                    case 192:
                        strRet = "LIQUID_SAL";
                        break;
                    case 193:
                        strRet = "LIQUID_SAL";
                        break;
                    case 194:
                        strRet = "LIQUID_SAL";
                        break;
                    case 195:
                        strRet = "LIQUID_SAL";
                        break;
                    case 196:
                        strRet = "LIQUID_SAL";
                        break;
                    case 197:
                        strRet = "LIQUID_SAL";
                        break;
                    case 198:
                        strRet = "LIQUID_SAL";
                        break;
                    case 199:
                        strRet = "LIQUID_SAL";
                        break;
                    case 200:
                        strRet = "LIQUID_SAL";
                        break;

                    // Unlisted codes fall back to LIQUID_OTH, the same value an unparsable input
                    // gets, so the two cases cannot be told apart afterwards.
                    default:
                        strRet = "LIQUID_OTH";
                        break;
                }

            }
            return strRet;
        }
        /// <summary>
        /// Prüft das Gewebs-Flag.
        /// </summary>
        /// <param name="SampleTypeID">Typ der Probe</param>
        /// <returns></returns>
        public static string SampleKindToDRAROTEC(string SampleTypeID)
        {
            // The result is TISSUE only for 54 and 140; every other value, including unparsable
            // input, yields LIQUID.
            string rgRet = "LIQUID";
            int tok = 0;
            if (!string.IsNullOrEmpty(SampleTypeID) && int.TryParse(SampleTypeID, out tok))
            {
                if (tok == 0 || tok == 10) rgRet = "LIQUID"; else if (tok == 54 || tok == 140) rgRet = "TISSUE"; else rgRet = "LIQUID";
            }
            return rgRet;
        }
        /// <summary>
        /// Konvertiert Garvedex Maßeinheit auf DRAROTEC-Bank Format/Wert. Liefert X im Fehlerfall
        /// </summary>
        /// <param name="UnitID"></param>
        /// <returns></returns>
        public static string UnitToDRAROTEC(string UnitID)
        {
            // X is both the fallback and the explicit result for code 83, and there is no default
            // branch, so unlisted codes also return X.
            string rmRet = "X";
            int tok = 0;
            if (!string.IsNullOrEmpty(UnitID) && int.TryParse(UnitID, out tok))
            {
                switch (tok)
                {
                    case 2:
                        rmRet = "MG";
                        break;
                    case 3:
                        rmRet = "ML";
                        break;
                    case 4:
                        rmRet = "G";
                        break;
                    case 10:
                        rmRet = "MICL";
                        break;
                    case 12:
                        rmRet = "CM";
                        break;
                    case 13:
                        rmRet = "KG";
                        break;
                    case 14:
                        rmRet = "NG";
                        break;
                    case 22:
                        rmRet = "PG";
                        break;
                    case 26:
                        rmRet = "MM";
                        break;
                    case 32:
                        rmRet = "MICG";
                        break;
                    // Several internal codes share one registry unit: 33, 114, 118 and 119 give
                    // PC, and 3, 37 and 115 give ML.
                    case 33:
                    case 114:
                    case 118:
                    case 119:
                        rmRet = "PC";
                        break;
                    case 37:
                    case 115:
                        rmRet = "ML";
                        break;
                    case 50:
                        rmRet = "PL";
                        break;
                    case 51:
                        rmRet = "NL";
                        break;
                    case 52:
                        rmRet = "MICL";
                        break;
                    case 53:
                        rmRet = "L";
                        break;
                    case 54:
                        rmRet = "DL";
                        break;
                    case 83:
                        rmRet = "X";
                        break;
                    case 116:
                        rmRet = "XE06";
                        break;
                }

            }
            return rmRet;
        }
        /// <summary>
        /// Sonderbehandlung für ABsolute Einheiten bzw. Prozent
        /// </summary>
        /// <param name="UniID"></param>
        /// <returns></returns>
        public static string ConcentrationToDRAROTEC(string UniID)
        {
            // An empty string means the unit is not one of the three special cases; callers can
            // use that to choose between this and UnitToDRAROTEC.
            string rmRet = string.Empty;
            int tok = 0;
            if (!string.IsNullOrEmpty(UniID) && int.TryParse(UniID, out tok))
            {
                switch (tok)
                {
                    case 11:
                        rmRet = "PERC";
                        break;
                    case 91:
                        rmRet = "XE03_MICL";
                        break;
                    case 112:
                        rmRet = "PC_ML";
                        break;
                }

            }
            return rmRet;
        }



        /// <summary>
        /// Konvertiert Garvedex Probenart auf SPREC-Bank Format/Wert. Liefert einen Leerstring im Fehlerfall
        /// </summary>
        /// <param name="SampleTypeID"></param>
        /// <returns></returns>
        public static string SampleTypeToSPREC(string SampleTypeID)
        {
            // Null, empty or non-numeric input returns an empty string, whereas any parsable but
            // unlisted code returns ZZZ, so empty and ZZZ mean different things.
            string strRet = string.Empty;
            int tok = 0;
            if (!string.IsNullOrEmpty(SampleTypeID) && int.TryParse(SampleTypeID, out tok))
            {
                switch (tok)
                {
                    case 1:
                        strRet = "BLD";  //blood EDTA
                        break;
                    case 3:
                        strRet = "SPT";  //Sputum
                        break;
                    case 4:
                        strRet = "STL";  //stool
                        break;
                    case 5:
                        strRet = "URN";  //urine
                        break;
                    case 7:
                        strRet = "BUF";  //buffer
                        break;
                    case 8:
                        strRet = "PL1";  //plasma
                        break;
                    case 9:
                        strRet = "SER";  //serum
                        break;
                    case 10:
                        strRet = "ZZZ";  //water
                        break;
                    case 11:
                        strRet = "CEL";  //cell suspension
                        break;
                    case 19:
                        strRet = "BLD";  //blood EDTA
                        break;
                    case 21:
                        strRet = "SER";  //blood citrate
                        break;
                    case 29:
                        strRet = "PL1";  //blood heparin
                        break;
                    case 48:
                        strRet = "ZZZ";  //dry blood spot
                        break;
                    case 49:
                        strRet = "ASC";  //ascites
                        break;
                    case 58:
                        strRet = "SER";  //synoval fluid --> fluid serum
                        break;
                    case 67:
                        strRet = "BAL";
                        break;
                    case 80:
                        strRet = "BLD"; //plasma lithium heparin
                        break;
                    case 133:
                        strRet = "SPT";  //sputum
                        break;
                    case 140:
                        strRet = "CLN";  //tissue
                        break;
                    case 144:
                        strRet = "PL1";  //plasma fluoride EDTA
                        break;
                    case 150:
                        strRet = "BAL";  //BAL probe
                        break;
                    // ZZZ is used both for listed codes such as 10 and 48 and for all unlisted
                    // ones.
                    default:
                        strRet = "ZZZ";
                        break;
                }

            }
            return strRet;
        }
        /// <summary>
        /// Konvertiert Garvedex Probengefäße auf SPREC-Bank Format/Wert. Liefert X im Fehlerfall
        /// </summary>
        /// <param name="ContainerID"></param>
        /// <returns></returns>
        public static string SampleContainerToSPREC(string ContainerID)
        {
            // X is returned only when the input is null, empty or not an integer; every parsable
            // code, listed or not, yields a three-letter value.
            string strRet = "X";
            int tok = 0;
            if (!string.IsNullOrEmpty(ContainerID) && int.TryParse(ContainerID, out tok))
            {
                switch (tok)
                {
                    case 2:
                        strRet = "EDG";  //EDTA-Blut
                        break;
                    case 7:
                        strRet = "EDG";  //EDTLAH (ehemals Plasma)
                        break;
                    case 14:
                        strRet = "ZZZ";  //Schraubdeckelröhrchen plasmafrei (PS)
                        break;
                    case 15:
                        strRet = "ZZZ";  //SerumGel (ehemals SerumSpec)
                        break;
                    case 16:
                        strRet = "PPS";  //PST3
                        break;
                    case 17:
                        strRet = "ACD";  //ACD Plasma
                        break;
                    case 19:
                        strRet = "EDG";  //EDTA
                        break;
                    case 21:
                        strRet = "ZZZ";  //Sarstedt SafeSeal 5,3ml
                        break;
                    case 26:
                        strRet = "ZZZ";  //Cryobox Kunststoff
                        break;
                    case 30:
                        strRet = "LHG";  //Lithium-Heparin: plasmafrei, heparin ohne Gel
                        break;
                    case 31:
                        strRet = "LHG";  //Lithium-Heparin: plasmafrei, heparin mit Gel
                        break;
                    case 53:
                        strRet = "PXD";  //Petrischale mit Deckel
                        break;
                    default:
                        strRet = "ZZZ";
                        break;
                }
            }
            return strRet;
        }
        /// <summary>
        /// Ermittelt die Konzentrationsangabe zu Volumen und Einheit
        /// </summary>
        /// <param name="Volume"></param>
        /// <param name="UnitID"></param>
        /// <returns></returns>
        public static string GetConcentration(string Volume, int UnitID = 0)
        {
            Concentration cc = new Concentration();
            string strRet = string.Empty;
            double part = 0.0;
            string strPart = Volume;
            //Bizarrerweise ist schon hier eine Conversion erforderlich da das Field einen numeric(8,4) Datentyp hat
            if (!double.TryParse(Volume, out part)) strPart = "0"; else strPart = string.Format("{0:0.####}", part).Replace(",", ".");
            // Only unit 114 fills the Concentration object; any other unit leaves it null.
            if (UnitID == 114)
            {
                cc.Volume = strPart;
                cc.Unit = @"XE06";
            }
            else cc = null;
            // The returned string stays empty whatever the input, since strRet is never assigned.
            return strRet;
        }
        /// <summary>
        /// Wandelt die Temperaturangabe aus der ersten Tabellenzeile in DRAROTEC-Besonderheiten um
        /// </summary>
        /// <param name="dalt">Tabelle mit der Temperaturangabe</param>
        /// <param name="TemperaturString">Spaltenname der Temperaturangabe</param>
        /// <returns></returns>
        public static string StringToTemperature(DataTable dalt, string TemperaturString)
        {
            // RT is returned when the table is null or empty, the value does not parse, or the
            // temperature lies in a gap between ranges, e.g. -100, -40, 0 or 11 is handled by the
            // last branch only when above 10.
            string strRet = "RT";
            string Temp = string.Empty;
            float part = 0;
            // Only the first row is read; the column name must exist in the table or the indexer
            // throws.
            if (dalt != null && dalt.Rows.Count > 0) Temp=dalt.Rows[0][TemperaturString].ToString();
            if (!string.IsNullOrEmpty(Temp) && float.TryParse(Temp, out part))
            {
                // The ranges are checked in this order: -85..-60 gives UF, -196..-150 LN, -35..-18
                // FR, 2..10 CO, above 10 RT. Values such as -100, -40 or 0 match none and keep RT.
                if (part >= -85 && part <= -60) strRet = "UF"; else if (part >= -196 && part <= -150) strRet = "LN"; else if (part >= -35 && part <= -18) strRet = "FR"; else if (part >= 2 && part <= 10) strRet = "CO"; else if (part > 10) strRet = "RT";
            }
            return strRet;
        }
        /// <summary>
        /// Wandelt eine Temperaturangabe in DRAROTEC-Besonderheiten um
        /// </summary>
        /// <param name="Temperature"></param>
        /// <returns></returns>
        public static string StringToTemperature(string Temperature)
        {
            string strRet = "RT";
            string Temp = string.Empty;
            float part = 0;
            if (!string.IsNullOrEmpty(Temperature))
            {
                Temp = Temperature;
            }
            // Parsing uses the current culture, so a decimal separator that does not match it can
            // make the value fail to parse and fall back to RT.
            if (!string.IsNullOrEmpty(Temp) && float.TryParse(Temp, out part))
            {
                // Same ranges as the table overload; the two must be kept in step.
                if (part >= -85 && part <= -60) strRet = "UF"; else if (part >= -196 && part <= -150) strRet = "LN"; else if (part >= -35 && part <= -18) strRet = "FR"; else if (part >= 2 && part <= 10) strRet = "CO"; else if (part > 10) strRet = "RT";
            }
            return strRet;
        }

        /// <summary>
        /// Einfache Konvertierung eines Objektes in INT
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        public static int ToINT(object part)
        {
            // Returns 0 for null, empty or non-integer input, so a real 0 and a failed conversion
            // look the same.
            int strRet = 0;
            int Dummy = 0;
            try
            {
                if (part != null && !string.IsNullOrEmpty(part.ToString()))
                {
                    if (int.TryParse(part.ToString(), out Dummy)) strRet = Dummy;
                }
            }
            catch { }
            return strRet;
        }
    }

}
