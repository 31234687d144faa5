/*
 * Appends a timestamped message to a per-employee log file, but only when the EnableLog setting is
 * true, creating the folder and file if needed.
 */
using System.IO;
using System.Configuration;
using System;

namespace ServiceOrder
{
    public static class ErrorLogger
    {
        public static void WriteLogFile(string EmpNo, string sDescription)
        {
            try
            {
                // A missing or non-boolean EnableLog value throws, and the catch below rethrows it
                // to the caller.
                if(Convert.ToBoolean(ConfigurationManager.AppSettings["EnableLog"].ToString()))
                {
                    string sPathName = ConfigurationManager.AppSettings["LogPath"];

                    // Replacing the {EmployeeNo} placeholder gives each employee number its own
                    // log file.
                    sPathName = sPathName.Replace("{EmployeeNo}", EmpNo);
                    StreamWriter sw = null;

                    // The folder is everything before the last backslash, so a path without one
                    // makes Substring throw.
                    if (!Directory.Exists(sPathName.Substring(0, sPathName.LastIndexOf("\\"))))
                    {
                        Directory.CreateDirectory(sPathName.Substring(0, sPathName.LastIndexOf("\\")));
                    }

                    if (!File.Exists(sPathName))
                    {
                        FileStream fs = new FileStream(sPathName, FileMode.Create, FileAccess.Write, FileShare.Write);
                        sw = new StreamWriter(fs);
                    }
                    else
                    {
                        sw = new StreamWriter(sPathName, true);
                    }

                    lock (sw)
                    {
                        // Time parts are unpadded, so 9:05:03.070 is written as 9:5:3:70.
                        sw.WriteLine(sDescription + " " + DateTime.Today.ToString("dd/MM/yyyy") + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + ":" + DateTime.Now.Millisecond.ToString());
                        sw.WriteLine("\n");
                        sw.Close();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
