/*
 * Registers a Task Scheduler task from an XML template in the current directory, with the
 * executable path substituted in, and launches that executable only when registration succeeds.
 * Otherwise the error text that SetAutoRun builds up is written to standard error.
 */
using Microsoft.Win32.TaskScheduler;
using System;
using System.Diagnostics;
using System.IO;

namespace DisplayControlAutoRun
{
    class Program
    {
        static void Main(string[] args)
        {
            string comprehensiveMessage = null;
            // Both paths come from the process working directory, so launching from another folder
            // makes the template lookup fail.
            bool result = SetAutoRun(Environment.CurrentDirectory + "\\BRIVERIA Taichi Display Control.exe", "DisplayControlTask.xml"
                , "DisplayControl", "BRIVERIA Taichi Display Control", ref comprehensiveMessage);

            if (result == true)
            {
                Process.Start(Environment.CurrentDirectory + "\\BRIVERIA Taichi Display Control.exe");
            }
            else
            {
                Console.Error.WriteLine(comprehensiveMessage);
            }
        }

        public static bool SetAutoRun(string filePath, string taskXMLPath, string keyStr, string taskName, ref string errorMessage)
        {
            bool result = false;

            if (File.Exists(Environment.CurrentDirectory + "\\" + taskXMLPath))
            {
                try
                {
                    string xmlstr;
                    using (StreamReader sr = new StreamReader(Environment.CurrentDirectory + "\\" + taskXMLPath))
                    {
                        xmlstr = sr.ReadToEnd();
                    }
                    // Every occurrence of the key is replaced, including any inside longer text in
                    // the template.
                    xmlstr = xmlstr.Replace(keyStr, filePath);
                    using (TaskService ts = new TaskService())
                    {
                        TaskFolder fd = ts.RootFolder;
                        // CreateOrUpdate replaces an existing root task of the same name, and
                        // InteractiveToken runs it in the logged-on user's session.
                        fd.RegisterTask(taskName, xmlstr, TaskCreation.CreateOrUpdate, null, null, TaskLogonType.InteractiveToken, null);
                    }
                    result = true;
                }
                catch (Exception ex)
                {
                    // Appending to a null message works because string concatenation treats null
                    // as empty.
                    errorMessage += "RegisterTask get error : " + ex.Message;
                }
            }
            else
            {
                errorMessage += taskXMLPath + " not exist!!";
            }

            return result;
        }
    }
}
