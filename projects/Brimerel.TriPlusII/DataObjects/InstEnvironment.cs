/*
 * Lazily creates one process-wide set of client settings. When TriPlusII.InstEnvironment.xml
 * exists in the startup folder, the settings are loaded from it through the ValueObjectBase XML
 * deserializer. Otherwise the field defaults below apply.
 */
using System.IO;
using System.Diagnostics;
using System;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.DataObjects
{
    /// <summary>
    /// Stores the information of local client environment.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute("Environment")]
    public class InstEnvironment : ValueObjectBase
    {
        #region singleton

        /// <summary>
        /// Assigned only inside the lock in the Instance getter.
        /// </summary>
        private static InstEnvironment _instance = null;

        //构造函数无法实例化
        private InstEnvironment() { }

        // 单类实例
        public static InstEnvironment Instance
        {
            get
            {
                // Locking on the type object serializes first access, so threads arriving together
                // cannot each build and load their own instance.
                lock (typeof(InstEnvironment))
                {
                    if (_instance == null)
                    {
                        _instance = CreateInstance();
                    }
                }

                return _instance;
            }
        }

        // 生成单类实例
        protected static InstEnvironment CreateInstance()
        {

            InstEnvironment instEnv = new InstEnvironment();

            try
            {
                // When this file is absent or empty, the defaults object created above is returned
                // unchanged.
                string configPath = Path.Combine(GenericUtilities.StartupPath, "TriPlusII.InstEnvironment.xml");
                Trace.TraceInformation("TriPlus RSH InstEnvironment.xml Path: " + configPath);

                if (File.Exists(configPath))
                {
                    string xml = FileUtility.ReadStringFromFile(configPath);

                    if (!string.IsNullOrEmpty(xml))
                    {
                        // Replaces the defaults object with the deserialized one. FinalSerializer
                        // then runs its post-load hook, which does nothing unless a subclass
                        // overrides it.
                        instEnv = ValueObjectBase.Deserialize(typeof(InstEnvironment), xml) as InstEnvironment;

                        if (instEnv != null)
                        {
                            instEnv.FinalSerializer();
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Failures are only traced, and whatever instEnv held at that point is returned.
                // This is the defaults object when reading or parsing failed.
                Trace.TraceError(exp.Message + " Stack Trace: " + exp.StackTrace);
            }

            return instEnv;
        }
        #endregion

        // 名称充许定制，默认值为LC TriPlus RSH
        public string DeviceName = "LC TriPlus RSH";
        // server端对应的文件名,充许定制，默认值为LCTriPlusRSH.txt
        public string DebugFileName = "LCTriPlusRSH.txt";
        // server端文件大小
        public int DebugFileNameSize = 306800;
        // 是否保存日志信息
        public bool LogDebugInfo = true;
        // 是否多个日志文件
        public bool MultipleLogFiles = false;
        // 是否显示调试信息
        public bool ShowDebugInfo = false;
        // 本地化语言
        public string Culture = "";
        // 是否模拟测试
        public bool IsSimulationMode = false;
        // 停止服务时使用
        public int WaitBeforeContinue = 0;
        // 等待服务READY, 单位MS
        public int WaitForServiceReady = 5000;

        // CDS系统名称
        public string CDSSystemName = "Chromeleon";

        // 在Method Edit界面上允许能编辑Autosampler的所有参数
        public bool AllowAllAutosamplerEditions = false;
    }
}
