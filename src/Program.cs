/*
 * Runs as a command-line client for a shop-floor SOAP web service, selected by a mode argument and
 * a file name. It reads the service url and station name from melnolix.ini in the working
 * directory. Mode 1 checks a serial number read from the first line of a text file. Modes 2 and 3
 * read serial, result and data from a second INI file and upload test items or a weight. Each
 * service reply is an object array where element 0 equal to PASS (case-insensitive) means success
 * and element 1 holds the failure message. Main returns 0 on success and 1 otherwise.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml.XPath;
using System.Xml.Serialization;

namespace sfcupload
{
    class Program
    {
        /// <summary>
        /// Set once when the class is initialized, so the INI paths resolve against the working
        /// directory at startup, not against where the executable lives.
        /// </summary>
        static public string currentPath = Directory.GetCurrentDirectory();
        
        /// <summary>
        /// Win32 INI reader: it copies the value into retVal, truncated to size-1 characters plus a
        /// terminator, and returns the number of characters copied.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
            string section,
            string key,
            string def,
            StringBuilder retVal,
            int size,
            string filePath);

        private static string ReadIniValue(string section, string key)
        {
            StringBuilder value = new StringBuilder(255);
            string filePath = currentPath + "\\melnolix.ini";
            // A return of 0 gives "", so a missing file, section or key looks the same to the
            // caller as an empty value; values over 254 characters come back truncated.
            int s = GetPrivateProfileString(section, key, "", value, 255, filePath);
            if (s == 0)
            {
                return "";
            }
            return value.ToString();
        }

        private static string ReadIniValue2(string section, string key, string strFile)
        {
            int size = 512;
            StringBuilder value = new StringBuilder(size);
            string filePath = currentPath + "\\" + strFile;
            int s = GetPrivateProfileString(section, key, "", value, size, filePath);
            // A return of size-1 means the value may have been cut off, so the buffer doubles and
            // the read repeats; a 700-character value returns 511 at size 512, then 700 at 1024,
            // which ends the loop.
            while (s == size - 1)
            {
                size *= 2;
                value = new StringBuilder(size);
                s = GetPrivateProfileString(section, key, "", value, size, filePath);
            }
            if (s == 0)
            {
                return "";
            }
            return value.ToString();
        }

        private static void help()
        {
            Console.WriteLine("SFC check & upload tool, V1.3");
            Console.WriteLine("usage:");
            Console.WriteLine("melnolix.exe <func> <SN file name>");
            Console.WriteLine("example:");
            Console.WriteLine("melnolix.exe 1 sn.txt  --- station check");
            Console.WriteLine("melnolix.exe 2 sn.ini  --- upload sfc result");
            Console.WriteLine("melnolix.exe 3 sfcdata.log  --- upload weight result");
            
            Console.WriteLine("sn.txt file format(func1):");
            Console.WriteLine("  line1: 123456789");

            Console.WriteLine("sn.ini file format(func2):");
            Console.WriteLine("  [info]");
            Console.WriteLine("  sn=123456789");
            Console.WriteLine("  result=PASS");
            Console.WriteLine("  errorcode=0");
            Console.WriteLine("  testtime=80");
            Console.WriteLine("  [data]");
            Console.WriteLine("  item=item1,item2,item3");
            Console.WriteLine("  value=0.123,0.234,0.345");
        }

        /// <summary>
        /// Only element 0 of the reply decides the outcome, and element 1 is printed only on
        /// failure; any exception, including a reply too short to index, gives false.
        /// </summary>
        private static bool CheckStation(melnolix_webservice.SFCWebServiceSoapClient sfc,
            string strSN, string strStation)
        {
            try
            {
                Object[] b = sfc.CheckSSN_NEW(strSN, strStation);
                if (b[0].ToString().ToUpper().CompareTo("PASS") == 0)
                {
                    Console.WriteLine("CheckSSN_NEW ok");
                }
                else
                {
                    Console.WriteLine("check SSN station fail");
                    Console.WriteLine("FAIL msg:" + b[1].ToString());
                    return false;
                }
            }
            catch
            {
                Console.WriteLine("call check SSN New fail");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends one record per test item, each stamped with the current time, then records the
        /// overall result with SaveSSN_NEW. It stops at the first item the service rejects, so
        /// SaveSSN_NEW runs only after every item was accepted.
        /// </summary>
        private static bool UploadSfc(melnolix_webservice.SFCWebServiceSoapClient sfc, string strSN, string strStation, string strResult, string strErrorcode, string[] strItem, string[] strValue)
        {
            Object[] b;
            string pcname;
            DateTime t;
            int i;
            try
            {
                pcname = System.Environment.MachineName;
                // strValue is indexed by the item position, so a value list with fewer entries
                // throws, lands in the catch and gives false; item=item1,item2,item3 makes three
                // upload calls.
                for (i = 0; i < strItem.Length; i++)
                {
                    t = DateTime.Now;
                    Console.WriteLine(strStation + "," + strSN + "," + strResult + "," 
                        + strErrorcode + "," + t.ToString() + "," + strItem[i] + "," 
                        + strValue[i] + "," + pcname);
                    b = sfc.SfcTestResult_Upload(strStation, strSN, strResult, t, strItem[i], strValue[i], pcname);
                    if (b[0].ToString().ToUpper().CompareTo("PASS") == 0)
                    {
                        Console.WriteLine("SfcTestResult_Upload ok");
                    }
                    else
                    {
                        Console.WriteLine("SfcTestResult_Upload fail");
                        Console.WriteLine("Fail msg:" + b[1].ToString());
                        return false;
                    }
                }
                b = sfc.SaveSSN_NEW(strSN, strStation, strResult, strErrorcode, pcname);
                if (b[0].ToString().ToUpper().CompareTo("PASS") == 0)
                {
                    Console.WriteLine("SaveSSN_NEW ok");
                }
                else
                {
                    Console.WriteLine("SaveSSN_NEW fail");
                    Console.WriteLine("Fail msg:" + b[1].ToString());
                    return false;
                }
            }
            catch
            {
                Console.WriteLine("sfc upload data fail");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uploads the carton weight first and saves the overall result only after the service
        /// accepts the weight.
        /// </summary>
        private static bool UploadWeight(melnolix_webservice.SFCWebServiceSoapClient sfc, string strSN, string strStation, string strWeight, string strResult, string strErrorcode)
        {
            Object[] b;
            string pcname;
            float f;
            try
            {
                pcname = System.Environment.MachineName;
                Console.WriteLine(strSN + "," + strWeight + ",false," + pcname);
                // Invariant culture makes "1.25" parse the same on every machine locale; an empty
                // or non-numeric weight throws before any service call and is reported as an
                // upload failure.
                f = float.Parse(strWeight, System.Globalization.CultureInfo.InvariantCulture);
                b = sfc.CartonWeight_Upload(strSN, f);
                if (b[0].ToString().ToUpper().CompareTo("PASS") == 0)
                {
                    Console.WriteLine("CartonWeight_Upload ok");
                }
                else
                {
                    Console.WriteLine("CartonWeight_Upload fail");
                    Console.WriteLine("Fail msg:" + b[1].ToString());
                    return false;
                }
                b = sfc.SaveSSN_NEW(strSN, strStation, strResult, strErrorcode, pcname);
                if (b[0].ToString().ToUpper().CompareTo("PASS") == 0)
                {
                    Console.WriteLine("SaveSSN_NEW ok");
                }
                else
                {
                    Console.WriteLine("SaveSSN_NEW fail");
                    Console.WriteLine("Fail msg:" + b[1].ToString());
                    return false;
                }
            }
            catch
            {
                Console.WriteLine("sfc upload data fail");
                return false;
            }
            return true;
        }

        private static string GetSN(string strFile)
        {
            string strFilePath;
            string strSN = "";
            
            strFilePath = Directory.GetCurrentDirectory() + "\\" + strFile;
            try {
                Console.WriteLine(strFilePath);
                FileStream fp = new FileStream(strFilePath, 
                    System.IO.FileMode.Open);
                StreamReader tr = new StreamReader(fp);
                // Only the first line is used; ReadLine gives null for an empty file, which Main
                // treats the same as a file that could not be opened.
                strSN = tr.ReadLine();
                tr.Close();
                fp.Close();
            }
            catch {
                // null signals any open or read failure to the caller.
                return null;
            }
            return strSN;
        }

        static int Main(string[] args)
        {
            string url;
            string station;
            string sn;
            string result;
            string errorcode;
            string item;
            string value;
            string[] strItem;
            string[] strValue;

            melnolix_webservice.SFCWebServiceSoapClient sfc;

            // Exactly two arguments are needed, the mode and the file name; anything else prints
            // usage.
            if (args.Length != 2)
            {
                help();
                return 1;
            }
            try
            {
                // Missing settings come back as "", and the url is passed on unchanged as the
                // endpoint address.
                url = ReadIniValue("setting", "url");
                station = ReadIniValue("setting", "station");
                Console.WriteLine("url: " + url);
	            Console.WriteLine("station: " + station);

                if( args[0].CompareTo("1") == 0)
                {
                    // sfc station check
                    sfc = new melnolix_webservice.SFCWebServiceSoapClient("SFCWebServiceSoap", url);
                    // The file name is taken relative to the current directory.
                    sn = GetSN(args[1]);
                    if (sn == null)
                    {
                        Console.WriteLine("get sn form file fail:" + args[1]);
                        return 1;
                    }
                    Console.WriteLine(sn);
                    if (true == CheckStation(sfc, sn, station))
                    {
                        Console.WriteLine("check ssn station pass");
                        return 0;
                    }
                    Console.WriteLine("check ssn station fail");
                    return 1;
                }
                else if (args[0].CompareTo("2") == 0)
                {
                    // sfc upload test result
                    sn = ReadIniValue2("info", "sn", args[1]);
                    // Every key comes from the file named on the command line, not from
                    // melnolix.ini; missing keys become "".
                    result = ReadIniValue2("info", "result", args[1]);
                    errorcode = ReadIniValue2("info", "errorcode", args[1]);
                    item = ReadIniValue2("data", "item", args[1]);
                    value = ReadIniValue2("data", "value", args[1]);

                    Console.WriteLine(sn);
                    Console.WriteLine(result);
                    Console.WriteLine(errorcode);
                    Console.WriteLine(item);
                    Console.WriteLine(value);


                    // Split on commas without trimming, so "a, b" yields " b"; an empty item entry
                    // still yields one empty item and one upload call.
                    strItem = item.Split(',');
                    strValue = value.Split(',');
                    // The endpoint configuration named SFCWebServiceSoap supplies the binding,
                    // while the url from melnolix.ini replaces its address; all three modes build
                    // the client this way.
                    sfc = new melnolix_webservice.SFCWebServiceSoapClient("SFCWebServiceSoap", url);
                    if (true == UploadSfc(sfc, sn, station, result, errorcode, strItem, strValue))
                    {
                        Console.WriteLine("upload sfc data pass");
                        return 0;
                    }
                    Console.WriteLine("upload sfc data fail");
                    return 1;
                }
                else if (args[0].CompareTo("3") == 0)
                {
                    // sfc upload weight test result
                    sn = ReadIniValue2("info", "sn", args[1]);
                    result = ReadIniValue2("info", "result", args[1]);
                    errorcode = ReadIniValue2("info", "errorcode", args[1]);
                    item = ReadIniValue2("data", "item", args[1]);
                    value = ReadIniValue2("data", "value", args[1]);

                    Console.WriteLine(sn);
                    sfc = new melnolix_webservice.SFCWebServiceSoapClient("SFCWebServiceSoap", url);
                    // The [data] value entry is passed as the weight string, and the [info] result
                    // and errorcode go to SaveSSN_NEW.
                    if (true == UploadWeight(sfc, sn, station, value, result, errorcode))
                    {
                        Console.WriteLine("weight upload sfc data pass");
                        return 0;
                    }
                    Console.WriteLine("weight upload sfc data fail");
                    return 1;
                }
            }
            catch
            {
                // Catches failures from the INI reads and client construction; errors from service
                // calls are already turned into false inside the helper methods.
                Console.WriteLine("call sfc web service fail");
                return 1;
            }
	        // Reached only when the mode argument is not 1, 2 or 3.
	        return 1;    
        }
    }
}
