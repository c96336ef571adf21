namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer.Settings
{
    using System.IO;
    using System.Xml.Serialization;
    using DevExpress.CodeRush.StructuralParser;

    /// <summary>
    /// Encapsulates global settings and loads/saves them.
    /// </summary>
    [XmlRoot("Settings")]
    public class GlobalSettings : Settings
    {
        private static GlobalSettings m_Instance;

        private string m_GlobalRulesFolderPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalSettings"/> class.
        /// </summary>
        public GlobalSettings()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static GlobalSettings Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new GlobalSettings();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Gets the global rules folder path.
        /// </summary>
        /// <value>The global rules folder path.</value>
        [XmlElement("GlobalRulesFolderPath")]
        public string GlobalRulesFolderPath
        {
            get
            {
                return m_GlobalRulesFolderPath;
            }
            set
            {
                m_GlobalRulesFolderPath = value;
            }
        }

        /// <summary>
        /// Gets the default path to the CSE documents folder.
        /// </summary>
        public string CSEDocumentsFolderPath
        {
            get
            {
                // Both the settings file and the default custom rules folder sit in a folder with
                // this name under the user's documents folder.
                return Path.Combine(DocumentsFolderPath, CodeStyleEnforcerFolderName);
            }
        }

        private string DocumentsFolderPath
        {
            get
            {
                return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }
        }

        protected override string SettingsFilePath
        {
            get
            {
                return Path.Combine(CSEDocumentsFolderPath, SettingsFileName);
            }
        }

        public override void SetDefaultValues()
        {
            // Global settings default to global rules, while local settings default to null so
            // that a solution can defer to them.
            RulesLocation = Jalmera.Galritix.DXCore.CodeStyleEnforcer.Settings.RulesLocation.Global;

            // The default custom rules folder comes from the documents path at the time it is
            // computed, for example "<Documents>\Code Style Enforcer\CustomRules".
            GlobalRulesFolderPath = Path.Combine(CSEDocumentsFolderPath, "CustomRules");
        }

        /// <summary>
        /// Loads this instance.
        /// </summary>
        public override void Load()
        {
            // Settings.Load copies the loaded values into this instance, so Instance keeps the
            // same reference.
            Load(this);
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public override void Save()
        {
            Save(this);
        }
    }
}
