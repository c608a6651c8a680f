/*
 * Read-only option in a single-choice group: its name, price, selection flag and click command.
 */
using MvvmCross.Commands;

namespace Waiter.Mobile.Core.UI.Pages.ModifiersPage
{
    public interface IRadioModifier
    {
        public bool Selected { get; }

        public decimal Price { get; }

        public IMvxCommand ClickCommand { get; }

        public string Name { get; }
    }
}
