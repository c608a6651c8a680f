/*
 * Single-choice group that switches its selection to a given modifier; contravariant in the
 * modifier type.
 */
using MvvmCross.ViewModels;

namespace Waiter.Mobile.Core.UI.Pages.ModifiersPage
{
    public interface IRadioModifierGroup<in T> : IRadioModifierGroup
        where T : MvxNotifyPropertyChanged
    {
        public void ChangeSelectedModifier(T modifier);
    }
}
