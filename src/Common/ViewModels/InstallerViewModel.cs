/*
 * Wraps a BootstrapperModel so the window can bind through paths such as Model.Action.
 */
using Ixdalin.Ace.Bootstrapper.Common.Models;

namespace Ixdalin.Ace.Bootstrapper.Common.ViewModels
{
    public class InstallerViewModel
    {
        public InstallerViewModel(BootstrapperModel model)
        {
            Model = model;
        }

        public BootstrapperModel Model { get; }
    }
}
