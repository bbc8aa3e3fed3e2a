// Stand-in for the Windows Task Scheduler in builds other than Windows: RegisterTask checks that the
// task XML parses and keeps it as Tasks/<task name> in the working folder, replacing one of that name.
using System;
using System.IO;
using System.Xml;

namespace Microsoft.Win32.TaskScheduler
{
    public enum TaskCreation { CreateOrUpdate }

    public enum TaskLogonType { InteractiveToken }

    public class TaskService : IDisposable
    {
        public TaskFolder RootFolder { get; } = new TaskFolder();

        public void Dispose() { }
    }

    public class TaskFolder
    {
        public void RegisterTask(string path, string xmlText, TaskCreation createType, string userId, string password, TaskLogonType logonType, string sddl)
        {
            new XmlDocument().LoadXml(xmlText);
            string folder = Path.Combine(Environment.CurrentDirectory, "Tasks");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, path), xmlText);
        }
    }
}
