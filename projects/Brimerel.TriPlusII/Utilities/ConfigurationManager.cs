using System;
using System.IO;
using Microsoft.Win32;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// Base class used for reading and writing data in the Registry.
    /// </summary>
    /// <typeparam name="T">
    /// A class an instance of which will be beein read/write to Registry. 
    /// The class must have default constructor and implment ICloneable interface.
    /// </typeparam>
    public class ConfigurationManager<T>
        where T : class, ICloneable, new()
    {
        protected T m_dataInfo = new T();

        /// <summary>
        /// With load set to false, DataInfo starts as a fresh default T until a load or a set
        /// happens.
        /// </summary>
        public ConfigurationManager(bool load)
        {
            if (load)
            {
                Load();
            }
        }

        /// <summary>
        /// DataInfo
        /// </summary>
        public T DataInfo
        {
            get
            {
                // The getter returns a clone, so changing the result does not change the stored
                // settings. The setter keeps the reference it is given.
                return m_dataInfo.Clone() as T;
            }
            set
            {
                m_dataInfo = value;
            }
        }

        /// <summary>
        /// Load - use the HKEY_LOCAL_MACHINE
        /// </summary>
        public void Load()
        {
            try
            {
                // The key is read from HKEY_LOCAL_MACHINE. When the key is missing, the current
                // values are left as they are.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SettingsKey()))
                {
                    if (key != null)
                        Load(key);
                }
            }
            catch (Exception ex)
            {
                // Load and Save to the registry log failures rather than throwing, so callers
                // cannot tell whether they succeeded.
                LogUtility.LogError(ToString(), ex);
            }
        }

        /// <summary>
        /// Save
        /// </summary>
        public void Save(T dataInfo)
        {
            try
            {
                // Store in member for later use by the registry save of a derived class.
                //
                m_dataInfo = dataInfo;
                // Writing under HKEY_LOCAL_MACHINE usually needs administrator rights. A failure
                // is logged, and m_dataInfo has already been replaced.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SettingsKey()))
                {
                    Save(key);
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ToString(), ex);
            }
        }

        /// <summary>
        /// Load from file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>true: successful; false: failed</returns>
        public bool Load(string fileName)
        {
            try
            {
                // A missing or empty file name still returns true and leaves the current data
                // unchanged.
                if (string.IsNullOrEmpty(fileName) == false && File.Exists(fileName))
                {
                    using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    {
                        m_dataInfo = MethodUtility.Read<T>(fs);
                    }

                    // Reading back null resets the data to defaults, so DataInfo never holds null
                    // after a file load.
                    if (m_dataInfo == null)
                    {
                        m_dataInfo = new T();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Save to file
        /// </summary>
        /// <param name="dataInfo"></param>
        /// <param name="fileName"></param>
        /// <returns>true: successful; false: failed</returns>
        public bool Save(T dataInfo, string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName) == false)
                {
                    // FileMode.Create replaces any existing file. A null or empty name writes
                    // nothing and still returns true.
                    using (FileStream fs = new FileStream(fileName, FileMode.Create))
                    {
                        MethodUtility.Write<T>(dataInfo, fs);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Send persisted settings to instrument
        /// </summary>
        /// <returns></returns>
        public virtual bool SendConfigToInstrument()
        {
            return true;
        }

        /// <summary>
        /// Get current instrument settings and load into DataInfo member
        /// </summary>
        /// <returns></returns>
        public virtual bool GetConfigFromInstrument()
        {
            return true;
        }


#region Virtual Methods

        /// <summary>
        /// Load
        /// </summary>
        /// <param name="key"> The RegistryKey object to load the setting parameters from.</param>
        protected virtual void Load(RegistryKey key)
        {
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="key">The RegistryKey object to save the setting parameters to.</param>
        protected virtual void Save(RegistryKey key)
        {
        }

        /// <summary>
        /// SettingsKey
        /// </summary>
        /// <returns>returns</returns>
        protected virtual string SettingsKey()
        {
            // Derived classes override this. The base value "Unknown" would read and write a key
            // literally named "Unknown".
            return "Unknown";
        }

#endregion
    }
}
