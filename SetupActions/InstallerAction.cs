/*
 * Copies a plug-in assembly into the plug-ins folder of the newest DXCore version registered on
 * the local machine, or deletes it from there. Install and Uninstall both find that version's
 * registry key first and read the folder path from it. Before touching the file, each one makes
 * the user close every running Visual Studio process. Install also requires the registered version
 * and the core assembly's build to meet fixed minimums, and it fails by throwing when they do not.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer.SetupActions {

    /// <summary>
    /// RunInstaller(true) lets installer tools and setup custom actions find and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class InstallerAction : Installer {

        /// <summary>
        /// This value is compared as a double with the numeric registry subkey names, while the
        /// exact string below is compared with the core assembly's four-part version.
        /// </summary>
        private const double DXCoreMajorMinorVersionRequirement = 9.1;
        private const string DXCoreExactVersionRequirement = "9.1.4.0";
        private const string DXCorePlugInCoreAssembly = "DevExpress.CodeRush.PlugInCore.dll";
        private const string DXCoreRegKey = @"SOFTWARE\Developer Express\CodeRush for VS";
        private const string DXCorePluginFolderKey = "PluginsFolder";
        private const string DXCoreInstallFolderKey = "InstallFolder";
        private const string VisualStudioProcessName = "devenv";
        private const string CodeStyleEnforcerAssemblyName = "DX_CodeStyleEnforcer.dll";

        public override void Install(IDictionary stateSaver) {

            base.Install(stateSaver);

            // AssemblyPath is the path of this installer assembly, so the plug-in DLL is expected
            // in the same directory.
            string assemblyPath = Context.Parameters["AssemblyPath"];

            string installDirectory = Path.GetDirectoryName(assemblyPath);

            string pluginDirectory = string.Empty;

            // The returned key is a separately opened subkey, and this using block disposes it.
            using (RegistryKey registryKey = FindLatestDXCoreRegKey()) {

                if (registryKey == null || !VerifyMinimumDXCoreRequirement(registryKey)) {

                    throw new DirectoryNotFoundException(string.Format("The minimum requirement of DXCore version {0} is not met.", DXCoreExactVersionRequirement));

                }

                pluginDirectory = FindPluginsFolderPath(registryKey);

            }

            // A missing PluginsFolder value comes back as null, and this check catches that case
            // too.
            if (string.IsNullOrEmpty(pluginDirectory)) {

                throw new DirectoryNotFoundException("Unable to locate plugins folder of DXCore.");

            }

            PromptClosingVisualStudio();

            string installFile = Path.Combine(installDirectory, CodeStyleEnforcerAssemblyName);

            string pluginFile = Path.Combine(pluginDirectory, CodeStyleEnforcerAssemblyName);

            // Passing true overwrites an earlier copy, so reinstalling replaces the plug-in.
            File.Copy(installFile, pluginFile, true);

        }

        public override void Uninstall(IDictionary savedState) {

            base.Uninstall(savedState);

            string pluginDirectory = string.Empty;

            using (RegistryKey registryKey = FindLatestDXCoreRegKey()) {

                if (registryKey != null) {

                    pluginDirectory = FindPluginsFolderPath(registryKey);

                }

            }

            // With no registered version or no plug-in folder there is nothing to remove, so
            // uninstall ends quietly.
            if (string.IsNullOrEmpty(pluginDirectory)) {

                return;

            }

            PromptClosingVisualStudio();

            string pluginFile = Path.Combine(pluginDirectory, CodeStyleEnforcerAssemblyName);

            // File.Delete does not throw when the file is already gone.
            File.Delete(pluginFile);

        }

        private RegistryKey FindLatestDXCoreRegKey() {

            using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(DXCoreRegKey)) {

                if (registryKey == null) {

                    return null;

                }

                // A fixed dot separator makes names like "9.1" parse the same way under locales
                // that use a comma.
                NumberFormatInfo nfi = new NumberFormatInfo();

                nfi.NumberDecimalSeparator = ".";

                double parsedVersion = 0D;

                double latestVersion = 0D;

                string latestVersionString = string.Empty;

                string[] versionKeys = registryKey.GetSubKeyNames();

                // The loop keeps the highest name that parses as a number and skips the rest, so
                // subkeys "8.2", "9.3" and "Settings" give 9.3.
                foreach (string versionKey in versionKeys) {

                    if (!Double.TryParse(versionKey, NumberStyles.Float, nfi, out parsedVersion)) {

                        continue;

                    }

                    // Equal values fall through, so the later of two equal names wins.
                    if (parsedVersion < latestVersion) {

                        continue;

                    }

                    latestVersion = parsedVersion;

                    latestVersionString = versionKey;

                }

                // If no subkey name is numeric, no version is registered.
                if (string.IsNullOrEmpty(latestVersionString)) {

                    return null;

                }

                if (latestVersion < DXCoreMajorMinorVersionRequirement) {

                    throw new DirectoryNotFoundException(string.Format("The minimum requirement of DXCore version {0} is not met.", DXCoreMajorMinorVersionRequirement.ToString(nfi)));

                }

                // The parent key is disposed when the using block ends, so the caller owns only
                // this returned subkey.
                return registryKey.OpenSubKey(latestVersionString);

            }

        }

        private bool VerifyMinimumDXCoreRequirement(RegistryKey registryKey) {

            //Check for DXCore assembly and minimum build

            string installFolderPath = registryKey.GetValue(DXCoreInstallFolderKey, null) as string;

            if (string.IsNullOrEmpty(installFolderPath)) {

                return false;

            }

            string dxAssemblyPath = Path.Combine(installFolderPath, DXCorePlugInCoreAssembly);

            if (!File.Exists(dxAssemblyPath)) {

                return false;

            }

            // GetAssemblyName reads the version from the file's metadata without loading the
            // assembly into this process.
            AssemblyName dxAssemblyName = AssemblyName.GetAssemblyName(dxAssemblyPath);

            Version installVersion = dxAssemblyName.Version;

            Version requireVersion = new Version(DXCoreExactVersionRequirement);

            if (installVersion < requireVersion) {

                return false;

            }

            return true;

        }

        private string FindPluginsFolderPath(RegistryKey registryKey) {

            return registryKey.GetValue(DXCorePluginFolderKey, null) as string;

        }

        private void PromptClosingVisualStudio() {

            Process[] processes = Process.GetProcessesByName(VisualStudioProcessName);

            // The prompt repeats until no process with that name remains, and Retry just falls
            // through to the re-query below.
            while (processes.Length > 0) {

                DialogResult answer = MessageBox.Show("Installation cannot continue until Visual Studio is closed.", "Visual Studio", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning);

                if (answer == DialogResult.Abort) {

                    // Throwing here makes the install or uninstall action fail.
                    throw new ArgumentException("Installation aborted!");

                } else if (answer == DialogResult.Ignore) {

                    answer = MessageBox.Show("Are you sure you want continue without closing Visual Studio?", "Visual Studio", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    // Answering No goes back to the loop, which asks again if the process is still
                    // running.
                    if (answer == DialogResult.Yes) {

                        return;

                    }

                }

                processes = Process.GetProcessesByName(VisualStudioProcessName);

            }

        }

    }

}
