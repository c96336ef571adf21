/*
 * Runs Example.exe under mono as the add-in's installer, giving each test its own temp folder and
 * mono registry so that registrations stay within one test. Register writes a DXCore version,
 * install folder and plug-in folder into that registry through a bash script, and can also place
 * PlugInCore in the install folder. Setup runs the install or uninstall command and returns what
 * it printed, and Dispose deletes the whole folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>Runs the example as the installer host, each test with a registry of its own.</summary>
public sealed class SetupTests : IDisposable
{
    private const string Requirement = "Error: The minimum requirement of DXCore version";
    private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "cse-setup-" + Guid.NewGuid().ToString("N"));
    private readonly string m_Registry;
    private readonly string m_InstallFolder;
    private readonly string m_PluginFile;

    public SetupTests()
    {
        m_Registry = Path.Combine(m_Folder, "registry");
        m_InstallFolder = Path.Combine(m_Folder, "dxcore");
        m_PluginFile = Path.Combine(m_Folder, "plugins", "DX_CodeStyleEnforcer.dll");
        Directory.CreateDirectory(m_InstallFolder);
    }

    private static string Run(string fileName, string arguments, string registry)
    {
        ProcessStartInfo start = new ProcessStartInfo(fileName, arguments);
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        // MONO_REGISTRY_PATH points mono's registry at this test's folder for both the script and
        // the installer.
        start.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
        using (Process process = Process.Start(start))
        {
            // Standard output is read to its end before WaitForExit, since a full pipe could
            // otherwise block the child and the wait with it.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    private void Register(string version, bool withPlugInCore)
    {
        string plugInCore = Path.Combine(m_InstallFolder, "DevExpress.CodeRush.PlugInCore.dll");
        // File.Delete does nothing when the file is absent, so both a first call and a repeated
        // call start without PlugInCore.
        File.Delete(plugInCore);
        if (withPlugInCore)
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DevExpress.CodeRush.PlugInCore.dll"), plugInCore);
        }
        string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/register-dxcore.sh"));
        Run("bash", string.Format("\"{0}\" \"{1}\" {2} \"{3}\" \"{4}\"", script, m_Registry, version, m_InstallFolder, Path.GetDirectoryName(m_PluginFile)), m_Registry);
    }

    private string Setup(string command)
    {
        return Run("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Example.exe") + " " + command, m_Registry);
    }

    [Fact]
    public void Install_CopiesTheAddInOverAnEarlierCopy_AndUninstallRemovesIt()
    {
        Register("9.1", true);
        // An earlier file sits where the add-in goes, so the byte comparison shows that install
        // overwrote it.
        File.WriteAllText(m_PluginFile, "earlier copy");

        Assert.Equal("Installed.", Setup("install").Trim());
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DX_CodeStyleEnforcer.dll")), File.ReadAllBytes(m_PluginFile));

        Assert.Equal("Uninstalled.", Setup("uninstall").Trim());
        Assert.False(File.Exists(m_PluginFile));
    }

    [Fact]
    public void Install_RefusesAnOldVersionOrAMissingPlugInCore_AndCopiesNothing()
    {
        Register("8.3", true);
        Assert.StartsWith(Requirement, Setup("install"));

        // The registry is wiped so that the second case registers 9.1 without PlugInCore from
        // scratch.
        Directory.Delete(m_Registry, true);
        Register("9.1", false);
        Assert.StartsWith(Requirement, Setup("install"));
        Assert.False(File.Exists(m_PluginFile));
    }

    [Fact]
    public void Uninstall_WithoutDXCore_FinishesQuietly()
    {
        // Nothing is registered here, yet uninstall still prints its success line.
        Assert.Equal("Uninstalled.", Setup("uninstall").Trim());
    }

    public void Dispose()
    {
        if (Directory.Exists(m_Folder))
        {
            Directory.Delete(m_Folder, true);
        }
    }
}
