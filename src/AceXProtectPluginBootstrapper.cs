/*
 * Defines the bundle's bootstrapper application, registered by the assembly attribute below, which
 * names one core package and logs a verbose entry before handing control to the base run logic.
 */
using Ixdalin.Ace.Bootstrapper.Common;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Ixdalin.Ace.Bootstrapper.Common.Models;

[assembly: BootstrapperApplication(typeof(Ixdalin.Ace.Bootstrapper.XProtectPlugin.AceXProtectPluginBootstrapper))]

namespace Ixdalin.Ace.Bootstrapper.XProtectPlugin
{
    public class AceXProtectPluginBootstrapper : AceBootstrapper
    {
        public AceXProtectPluginBootstrapper()
        {
            // The spec is assigned here because the property has only a getter, so the constructor
            // is the one place it can be set.
            InstallSpecification = new InstallSpecificationBuilder()
                .WithCorePackageIds(new[] { "AmsXProtectPluginSetup" })
                .AsInstallSpecification();
        }

        protected override InstallSpecification InstallSpecification { get; }

        protected override void Run()
        {
            Engine.Log(LogLevel.Verbose, "Launching custom AceXProtectPluginBootstrapper UX");

            base.Run();
        }
    }
}
