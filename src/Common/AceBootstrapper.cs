/*
 * Runs a WiX Burn bootstrapper application behind a one-button WPF window. Run builds the bundle
 * description, model and window, and asks the engine to detect package states. It then blocks in
 * the WPF message loop until the window closes, and afterwards quits the engine with code 0.
 * Bindings on the model supply the button's label and the window title, and a click hands planning
 * to the model. DefaultInstallStrategy picks install or uninstall from the core package ids the
 * subclass supplies.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Ixdalin.Ace.Bootstrapper.Common.Models;
using Ixdalin.Ace.Bootstrapper.Common.ViewModels;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixdalin.Ace.Bootstrapper.Common
{
    public abstract class AceBootstrapper : BootstrapperApplication, IBundleProvider
    {
        protected abstract InstallSpecification InstallSpecification { get; }

        /// <summary>
        /// Package ids come from the Package attribute of each WixPackageProperties element in the
        /// data file beside the assembly. The other Package fields stay unset, and PackageState
        /// keeps its default until detection fills it.
        /// </summary>
        public Bundle GetBundle() => new Bundle
        {
            Name = Engine.StringVariables["WixBundleName"],
            Packages = XElement.Load(AppDomain.CurrentDomain.BaseDirectory + "BootstrapperApplicationData.xml")
                .Elements("{http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData}WixPackageProperties")
                .Select(p => new Package { Id = (string)p.Attribute("Package") })
                .ToArray()
        };

        protected override void Run()
        {
            var shell = new InstallerShell(new InstallerViewModel(new BootstrapperModel(this, new DefaultInstallStrategy(InstallSpecification), this)));
            // Detect runs before the message loop so the detection callbacks can set package
            // states and refresh the bindings.
            Engine.Detect();
            new Application().Run(shell);
            Engine.Quit(0);
        }
    }

    public class InstallerShell : Window
    {
        public InstallerShell(InstallerViewModel viewModel)
        {
            var button = new Button();
            button.SetBinding(ContentProperty, "Model.Action");
            button.Click += (sender, e) => viewModel.Model.Apply();
            Content = button;
            SetBinding(TitleProperty, "Model.Bundle.Name");
            DataContext = viewModel;
        }
    }

    public class DefaultInstallStrategy
    {
        private readonly InstallSpecification installSpecification;

        public DefaultInstallStrategy(InstallSpecification installSpecification)
        {
            this.installSpecification = installSpecification;
        }

        /// <summary>
        /// Example: with core ids {"A"}, packages A Absent and B Present give Install, and once A
        /// is Present the result is Uninstall.
        /// </summary>
        public LaunchAction GetAction(Bundle bundle) =>
            bundle.Packages.Any(p => installSpecification.CorePackageIds.Contains(p.Id) && p.PackageState == PackageState.Present)
                ? LaunchAction.Uninstall
                : LaunchAction.Install;
    }

    public class InstallSpecification
    {
        public string[] CorePackageIds { get; set; }
    }

    public class InstallSpecificationBuilder
    {
        private readonly InstallSpecification installSpecification = new InstallSpecification();

        public InstallSpecificationBuilder WithCorePackageIds(string[] corePackageIds)
        {
            installSpecification.CorePackageIds = corePackageIds;
            return this;
        }

        /// <summary>
        /// Returns the same instance on every call, so later builder calls change specifications
        /// already handed out.
        /// </summary>
        public InstallSpecification AsInstallSpecification() => installSpecification;
    }
}
