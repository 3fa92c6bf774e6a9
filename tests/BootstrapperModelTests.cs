/*
 * Checks that the model's action moves from install to uninstall once a core package is detected
 * as present.
 */
using Ixdalin.Ace.Bootstrapper.Common;
using Ixdalin.Ace.Bootstrapper.Common.Models;
using Ixdalin.Ace.Bootstrapper.XProtectPlugin;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Microsoft.VisualStudio.TestTools.UnitTesting;

[TestClass]
public class BootstrapperModelTests : IBundleProvider
{
    /// <summary>
    /// The test itself is the bundle provider, giving one package whose id matches the core id, so
    /// no data file is read.
    /// </summary>
    public Bundle GetBundle() => new Bundle { Packages = new[] { new Package { Id = "AmsXProtectPluginSetup" } } };

    [TestMethod]
    public void PresentCorePackageMeansUninstall()
    {
        var bootstrapper = new AceXProtectPluginBootstrapper();
        var installSpecificationBuilder = new InstallSpecificationBuilder().WithCorePackageIds(new[] { "AmsXProtectPluginSetup" });
        var model = new BootstrapperModel(bootstrapper, new DefaultInstallStrategy(installSpecificationBuilder.AsInstallSpecification()), this);
        // Before detection the package state is the default, so no core package counts as present.
        Assert.AreEqual(LaunchAction.Install, model.Action);

        ((IBootstrapperApplication)bootstrapper).OnDetectPackageComplete("AmsXProtectPluginSetup", 0, PackageState.Present);

        Assert.AreEqual(LaunchAction.Uninstall, model.Action);
    }
}
