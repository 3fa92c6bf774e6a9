/*
 * Holds the bundle's package states and drives a detect, plan, apply cycle through the engine's
 * events. A click calls Apply, which plans the strategy's current Action. PlanComplete then starts
 * Apply, and ApplyComplete starts detection again. Each detected package updates its state, and
 * DetectComplete then tells the bindings to re-read every property.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Ixdalin.Ace.Bootstrapper.Common.Models
{
    public class BootstrapperModel : INotifyPropertyChanged
    {
        private readonly BootstrapperApplication bootstrapper;
        private readonly DefaultInstallStrategy installStrategy;

        public BootstrapperModel(BootstrapperApplication bootstrapper, DefaultInstallStrategy installStrategy, IBundleProvider bundleProvider)
        {
            this.bootstrapper = bootstrapper;
            this.installStrategy = installStrategy;
            Bundle = bundleProvider.GetBundle();

            // First throws if the engine reports a package id that is not in Bundle.
            bootstrapper.DetectPackageComplete += (sender, e) => Bundle.Packages.First(p => p.Id == e.PackageId).PackageState = e.State;
            // A null property name signals that all properties changed, so bindings recompute
            // Action.
            bootstrapper.DetectComplete += (sender, e) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
            bootstrapper.PlanComplete += (sender, e) => bootstrapper.Engine.Apply(IntPtr.Zero);
            bootstrapper.ApplyComplete += (sender, e) => bootstrapper.Engine.Detect();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Bundle Bundle { get; }

        public LaunchAction Action => installStrategy.GetAction(Bundle);

        /// <summary>
        /// Does nothing when the engine is null.
        /// </summary>
        public void Apply() => bootstrapper.Engine?.Plan(Action);
    }

    public interface IBundleProvider
    {
        Bundle GetBundle();
    }

    public class Bundle
    {
        public string Name { get; set; }

        public Package[] Packages { get; set; }
    }

    public class Package
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public string Version { get; set; }

        public bool IsPermanent { get; set; }

        public PackageState PackageState { get; set; }
    }
}
