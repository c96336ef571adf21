namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer.Settings
{
    using System.Reflection;
    using System.Xml.Serialization;

    /// <summary>
    /// Encapsulates settings and loads/saves them.
    /// </summary>
    public abstract class Settings
    {
        public const string CodeStyleEnforcerFolderName = "Code Style Enforcer";

        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(Settings));

        protected const string SettingsFileName = "Settings.xml";


        private RulesLocation? m_RulesLocation;

        private string m_Version;

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public abstract void SetDefaultValues();

        /// <summary>
        /// Loads this instance.
        /// </summary>
        public abstract void Load();

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public abstract void Save();

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>The version.</value>
        [XmlAttribute("Version")]
        public string Version
        {
            get
            {
                // Like the rules file, this always reports the running assembly's version, not the
                // value that was loaded.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            set
            {
                m_Version = value;
            }
        }

        /// <summary>
        /// Gets or sets the rule file location setting.
        /// </summary>
        /// <value>The rules location.</value>
        [XmlElement("RulesLocation")]
        public RulesLocation? RulesLocation
        {
            get
            {
                return m_RulesLocation;
            }
            set
            {
                m_RulesLocation = value;
            }
        }

        protected virtual string SettingsFilePath
        {
            get
            {
                return string.Empty;
            }
        }

        protected void Load<T>(T settings) where T : class
        {
            // A missing or unreadable file resets everything to defaults.
            T loadedData = XmlStorage.Load<T>(SettingsFilePath);
            if (loadedData == null)
            {
                SetDefaultValues();
                return;
            }

            // Copying into the existing object keeps references to the singleton valid after a
            // load.
            SetProperties(settings, loadedData);
        }

        protected void Save<T>(T settings) where T : class
        {
            XmlStorage.Save<T>(SettingsFilePath, settings);
        }

        private void SetProperties<T>(T existingObject, T loadedObject)
        {
            // Set the properties of the existing object reference to the loaded object.
            // Only public properties of T are copied, and only writable ones. Version is writable,
            // but its getter always returns the assembly version, so copying it has no visible
            // effect.
            PropertyInfo [] infos = typeof(T).GetProperties();

            foreach (PropertyInfo info in infos)
            {
                if (!info.CanWrite)
                {
                    continue;
                }
                object propertyValue = info.GetValue(loadedObject, null);
                info.SetValue(existingObject, propertyValue, null);
            }
        }
    }
}
