/*
 * Keeps solution-level settings and per-project active flags in the Visual Studio Globals store,
 * either of the active solution or of each project, and marks every written variable as
 * persistent. Load and Save read and write the solution-level Active and RulesLocation values.
 * Per-project flags are read lazily by GetActiveState and cached by project unique name. The cache
 * lasts until Load clears it or RemoveActiveState drops one entry. Booleans are read back as
 * integer text and the rules location as an enum name.
 */
namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer.Settings
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using DevExpress.CodeRush.Core;
    using EnvDTE;

    /// <summary>
    /// Encapsulates local settings and loads/saves them.
    /// </summary>
    [XmlRoot("Settings")]
    public class LocalSettings : Settings
    {
        private const string ActiveProperty = "CodeStyleEnforcer_Active";

        private const string RulesLocationProperty = "CodeStyleEnforcer_RulesLocation";

        private static LocalSettings m_Instance;

        private bool? m_Active;

        /// <summary>
        /// Cache of per-project active flags keyed by Project.UniqueName; it is filled on the first
        /// read or on a write.
        /// </summary>
        private Dictionary<string, bool> m_ActiveProjects;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalSettings"/> class.
        /// </summary>
        public LocalSettings()
        {
            m_ActiveProjects = new Dictionary<string, bool>();

            SetDefaultValues();
        }

        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static LocalSettings Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new LocalSettings();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Gets or sets the active setting.
        /// </summary>
        /// <value>The active setting.</value>
        [XmlElement("Active")]
        public bool? Active
        {
            get
            {
                return m_Active;
            }
            set
            {
                m_Active = value;
            }
        }

        public bool GetActiveState(Project project)
        {
            // A null project or missing Globals defaults to active, and that result is not cached.
            if (project == null)
            {
                return true;
            }
            if (project.Globals == null)
            {
                return true;
            }

            bool active = true;
            if (m_ActiveProjects.TryGetValue(project.UniqueName, out active) == false)
            {
                // A missing or non-numeric stored value defaults to active, and the result is
                // cached so each project's Globals is read only once.
                bool? loadedActive = LoadNullableBoolean(ActiveProperty, project.Globals);

                active = (loadedActive.HasValue ? loadedActive.Value : true);
                m_ActiveProjects[project.UniqueName] = active;
            }

            return active;
        }

        public void SetActiveState(Project project, bool active)
        {
            if (project == null)
            {
                throw new NullReferenceException("Project cannot be null.");
            }

            // Both the cache and Globals are updated, so later reads need not touch Globals.
            m_ActiveProjects[project.UniqueName] = active;
            SaveObject(ActiveProperty, active, project.Globals);
        }

        public void RemoveActiveState(Project project)
        {
            if (project == null)
            {
                throw new NullReferenceException("Project cannot be null.");
            }
            // Only the cache entry is dropped; the stored Globals value stays, so the next
            // GetActiveState reloads it.
            m_ActiveProjects.Remove(project.UniqueName);
        }

        public override void SetDefaultValues()
        {
            // Both values start as null, which is also what Load yields when nothing is stored.
            Active = null;
            RulesLocation = null;
        }

        /// <summary>
        /// Loads this instance.
        /// </summary>
        public override void Load()
        {
            // The project cache is emptied so that per-project flags are reloaded from Globals
            // after this load.
            m_ActiveProjects.Clear();

            Active = LoadNullableBoolean(ActiveProperty);
            RulesLocation = LoadNullableEnumeration<RulesLocation?, RulesLocation>(RulesLocationProperty);
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public override void Save()
        {
            SaveObject(ActiveProperty, Active);
            SaveObject(RulesLocationProperty, RulesLocation);
        }

        private T LoadNullableEnumeration<T, U>(string property)
        {
            string value = LoadObject(property) as string;

            if (string.IsNullOrEmpty(value))
            {
                return default(T);
            }

            // The name is parsed as enum U and cast to T, so "Global" gives a RulesLocation?
            // holding that value; an unknown name makes Enum.Parse throw.
            return (T)Enum.Parse(typeof(U), value);
        }

        private bool? LoadNullableBoolean(string property)
        {
            return LoadNullableBoolean(property, CodeRush.Solution.Active.Globals);
        }

        private bool? LoadNullableBoolean(string property, Globals globals)
        {
            string value = LoadObject(property, globals) as string;

            int temp = 0;
            // The stored text must be an integer: "0" gives false, any other integer such as "1"
            // or "-2" gives true, and missing or non-numeric text gives null.
            if (Int32.TryParse(value, out temp))
            {
                return Convert.ToBoolean(temp);
            }
            return null;
        }

        private object LoadObject(string property)
        {
            return LoadObject(property, CodeRush.Solution.Active.Globals);
        }

        private object LoadObject(string property, Globals globals)
        {
            // Existence is checked first so that an absent variable yields null instead of being
            // looked up.
            if (globals.get_VariableExists(property) == false)
            {
                return null;
            }
            return globals[property];
        }

        private void SaveObject(string property, object value)
        {
            SaveObject(property, value, CodeRush.Solution.Active.Globals);
        }

        private void SaveObject(string property, object value, Globals globals)
        {
            globals[property] = value;
            // The variable is marked as persistent after every write so that it is saved with the
            // solution or project.
            globals.set_VariablePersists(property, true);
        }
    }
}
