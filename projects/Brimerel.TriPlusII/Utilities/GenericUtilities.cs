using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Brimerel.TriPlusII.DataObjects;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// General helpers: deep copies, enum parsing, network addresses, device name and the
    /// folders of log files and method templates.
    /// </summary>
    public class GenericUtilities
    {
        /// <summary>
        /// File extension of method template files.
        /// </summary>
        public const string TemplateExt = ".tpl";

        /// <summary>
        /// The folder of the executable that hosts the library; TriPlusII.InstEnvironment.xml is
        /// looked up there.
        /// </summary>
        public static string StartupPath
        {
            get { return Application.StartupPath; }
        }

        /// <summary>
        /// Deep copy of a [Serializable] object (binary serialization, so fields marked
        /// [XmlIgnore] are copied too).
        /// </summary>
        /// <param name="source">the object to copy</param>
        /// <returns>the copy, or null for null</returns>
        public static object Clone(object source)
        {
            if (source == null)
            {
                return null;
            }

            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Parses the name (or number) of a member of the enum T, ignoring case.
        /// </summary>
        public static T EnumParse<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>
        /// The IPv4 addresses of the network interfaces that are up (loopback excluded); the
        /// subnet mask of each address is added to masks at the same index.
        /// </summary>
        /// <param name="masks">receives the subnet masks, in step with the returned addresses</param>
        /// <returns>the addresses</returns>
        public static List<IPAddress> GetAllNetworkIPAddresses(ref List<IPAddress> masks)
        {
            List<IPAddress> addresses = new List<IPAddress>();
            masks = new List<IPAddress>();

            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.OperationalStatus != OperationalStatus.Up ||
                    networkInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }

                foreach (UnicastIPAddressInformation information in networkInterface.GetIPProperties().UnicastAddresses)
                {
                    if (information.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        addresses.Add(information.Address);
                        masks.Add(information.IPv4Mask ?? IPAddress.Any);
                    }
                }
            }

            return addresses;
        }

        /// <summary>
        /// The name of the device of the given TriPlus type. Only type 0 (the TriPlus RSH) is
        /// known; its name is the configured InstEnvironment.DeviceName.
        /// </summary>
        public static string GetDeviceName(int triPlusType)
        {
            return InstEnvironment.Instance.DeviceName;
        }

        /// <summary>
        /// The full path of a log file in the log folder (created when missing).
        /// </summary>
        public static string GetLogFilePath(string fileName)
        {
            return Path.Combine(GetDataFolder("Logs"), fileName);
        }

        /// <summary>
        /// The folder of the system templates of a working mode (beside the executable).
        /// </summary>
        public static string GetSystemTemplatePath(string workingMode)
        {
            return Path.Combine(Path.Combine(StartupPath, "Templates"), workingMode);
        }

        /// <summary>
        /// The folder of the user's templates of a working mode.
        /// </summary>
        public static string GetUserTemplatePath(string workingMode)
        {
            return Path.Combine(GetDataFolder("Templates"), workingMode);
        }

        /// <summary>
        /// A folder below the user's local application data, created when missing.
        /// </summary>
        private static string GetDataFolder(string name)
        {
            string folder = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Brimerel"), "TriPlusII"), name);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
