/*
 * Opens the installer window straight from WPF startup, wiring a new bootstrapper, an install
 * strategy and a hard-coded bundle description into a model, view model and shell. The core
 * package id given to the strategy matches the id of the only package the bundle provider returns.
 */
using System.Windows;
using Ixdalin.Ace.Bootstrapper.Common;
using Ixdalin.Ace.Bootstrapper.Common.Models;
using Ixdalin.Ace.Bootstrapper.Common.ViewModels;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixdalin.Ace.Bootstrapper.XProtectPlugin
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(System.Windows.StartupEventArgs e)
        {
            base.OnStartup(e);

            var installSpecificationBuilder = new InstallSpecificationBuilder()
                .WithCorePackageIds(new[] { "AmsXProtectPluginSetup" });
            // The bootstrapper created here builds its own specification in its constructor,
            // separate from the one passed to the strategy.
            var shell = new InstallerShell(new InstallerViewModel(new BootstrapperModel(new AceXProtectPluginBootstrapper(), new DefaultInstallStrategy(installSpecificationBuilder.AsInstallSpecification()), new DummyBundleProvider())));
            shell.Show();
        }

        /// <summary>
        /// Returns a new bundle on each call, listing one package that is reported as absent and
        /// not permanent.
        /// </summary>
        private class DummyBundleProvider : IBundleProvider
        {
            public Bundle GetBundle()
            {
                var bundle = new Bundle();
                bundle.Name = "AMS - XProtect Plugin";

                bundle.Packages = new[]
                {
                    new Package
                    {
                        Id = "AmsXProtectPluginSetup",
                        DisplayName = "AMS - XProtect Plugin",
                        Description = "Access Management System - XProtect plugin",
                        Version = "1.0.0",
                        IsPermanent = false,
                        PackageState = PackageState.Absent
                    }
                };

                return bundle;
            }
        }
    }
}
