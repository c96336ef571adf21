/*
 * Holds a list of rule data items of one kind and moves it to and from XML rule files. Two file
 * paths are kept: a global file read by LoadDefaults, and a local file read by Load and written by
 * Save. Both loads use the schema path that is derived when GlobalRulesFilePath is set, so that
 * property should be set before either load. Loading refills the existing list rather than
 * replacing it, so references obtained from Data stay valid. SetRuleData replaces an entry by code
 * type.
 */
namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// Encapsulates a list of rules data.
    /// </summary>
    [XmlRoot("Rules")]
    public class RulesData<T> where T : RuleData
    {
        private static readonly log4net.ILog m_Log =
            log4net.LogManager.GetLogger(typeof(RulesData<T>));

        private string m_GlobalRulesFilePath;

        private string m_LocalRulesFilePath;

        /// <summary>
        /// Set only in the GlobalRulesFilePath setter, so it stays empty until that setter runs.
        /// </summary>
        private string m_SchemaFile;

        private List<T> m_Data;

        private string m_Version;

        public RulesData()
        {
            m_GlobalRulesFilePath = string.Empty;
            m_LocalRulesFilePath = string.Empty;
            m_SchemaFile = string.Empty;
            m_Data = new List<T>();
        }

        [XmlIgnore]
        public string GlobalRulesFilePath
        {
            get
            {
                return m_GlobalRulesFilePath;
            }
            set
            {
                m_GlobalRulesFilePath = value;

                // The schema shares the global file's base name but lives in the default rules
                // folder; for example, a global path ending in Naming.xml gives Naming.xsd in that
                // folder.
                string fileName = Path.GetFileNameWithoutExtension(m_GlobalRulesFilePath);
                fileName += ".xsd";
                m_SchemaFile = Path.Combine(RulesHelper.DefaultRulesFolderPath, fileName);
            }
        }

        [XmlIgnore]
        public string LocalRulesFilePath
        {
            get
            {
                return m_LocalRulesFilePath;
            }
            set
            {
                m_LocalRulesFilePath = value;
            }
        }

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>The version.</value>
        [XmlAttribute("Version")]
        public string Version
        {
            get
            {
                // Serialization always writes the running assembly's version, not m_Version; a
                // version read from a file goes only into m_Version.
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            set
            {
                m_Version = value;
            }
        }

        [XmlElement("Rule")]
        public List<T> Data
        {
            get
            {
                return m_Data;
            }
            set
            {
                m_Data = value;
            }
        }

        /// <summary>
        /// Gets the rule data.
        /// </summary>
        public T GetRuleData(CodeTypes codeType)
        {
            // Returns the first entry with a matching code type, or null when none matches,
            // because T is a RuleData class.
            return m_Data.Find(
                delegate(T current)
                {
                    return current.CodeType == codeType;
                });
        }

        /// <summary>
        /// Sets the rule data.
        /// </summary>
        /// <param name="data">The data.</param>
        public void SetRuleData(T data)
        {
            // Only the first entry with the same code type is removed, and the new entry is
            // appended, so replacing an entry moves it to the end of the list.
            int index = m_Data.FindIndex(
                delegate(T current)
                {
                    return current.CodeType == data.CodeType;
                });

            if (index >= 0)
            {
                m_Data.RemoveAt(index);
            }

            m_Data.Add(data);
        }

        /// <summary>
        /// Clears all data and states.
        /// </summary>
        public void Clear()
        {
            // The global path and the schema path are kept, so LoadDefaults still works after
            // Clear.
            m_LocalRulesFilePath = string.Empty;
            m_Data.Clear();
        }

        public bool IsEmpty
        {
            get
            {
                return (m_Data.Count == 0);
            }
        }

        /// <summary>
        /// Loads the rules file.
        /// </summary>
        public void Load()
        {
            Load(m_LocalRulesFilePath, m_SchemaFile);
        }

        /// <summary>
        /// Saves the rules file.
        /// </summary>
        public void Save()
        {
            Save(m_LocalRulesFilePath);
        }

        public void LoadDefaults()
        {
            Load(m_GlobalRulesFilePath, m_SchemaFile);
        }

        /// <summary>
        /// Loads the rules file.
        /// </summary>
        /// <param name="xmlFilePath">Path of the rules file.</param>
        /// <param name="schemaFilePath">Path of the schema file.</param>
        private void Load(string xmlFilePath, string schemaFilePath)
        {
            // Clearing first means that a load yielding null leaves the list empty instead of
            // holding the previous rules.
            Data.Clear();

            RulesData<T> data = XmlStorage.Load<RulesData<T>>(xmlFilePath, schemaFilePath);
            if (data != null)
            {
                // Items are copied into this instance's own list object rather than adopting the
                // loaded list.
                Data.AddRange(data.Data);
            }
        }

        private void Save(string xmlFilePath)
        {
            XmlStorage.Save(xmlFilePath, this);
        }
    }
}
