namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    using System.IO;

    public static class RulesHelper
    {
        /// <summary>
        /// Gets the folder of the plug-in assembly.
        /// </summary>
        public static string InstallPath
        {
            get
            {
                return Path.GetDirectoryName(typeof(RulesHelper).Assembly.Location);
            }
        }

        /// <summary>
        /// Gets the folder where the default rule files and their schemas ship.
        /// </summary>
        public static string DefaultRulesFolderPath
        {
            get
            {
                return Path.Combine(InstallPath, "Rules");
            }
        }
    }
}
