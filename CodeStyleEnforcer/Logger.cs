/*
 * Configures log4net from a log4net.config file in the install folder, first setting the
 * CSEDocumentsPath environment variable to the documents folder so it is in place when the
 * configuration is read.
 */
using System;
using log4net;
using log4net.Config;
using System.IO;

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    public class Logger
    {
        public static void Initialize()
        {
            string logConfigFile = Path.Combine(RulesHelper.InstallPath, "log4net.config");

            Environment.SetEnvironmentVariable("CSEDocumentsPath", Settings.GlobalSettings.Instance.CSEDocumentsFolderPath);
            XmlConfigurator.Configure(new FileInfo(logConfigFile));
        }
    }
}
