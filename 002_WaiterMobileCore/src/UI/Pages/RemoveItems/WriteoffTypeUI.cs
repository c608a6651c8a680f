/*
 * A selectable write-off option that keeps its kind and a translated title. It calls the page back
 * each time its selection actually flips, so the page can refresh whatever depends on the selected
 * option.
 */
using MvvmCross.ViewModels;
using Waiter.Shared.Domain.Food;
using Waiter.Shared.Resources;

namespace Waiter.Mobile.Core.UI.Pages.RemoveItems
{
	/// <summary>
	/// One write-off option of the removal page; selecting it tells the page through
	/// selectionChanged.
	/// </summary>
	public abstract class WriteoffTypeUI : MvxNotifyPropertyChanged
	{
		private readonly System.Action _selectionChanged;
		private bool _isSelected;
		private string _title;

		protected WriteoffTypeUI(WriteoffType type, System.Action selectionChanged)
		{
			Type = type;
			_selectionChanged = selectionChanged;
			_title = GetWriteoffTypeName();
		}

		public WriteoffType Type { get; }

		public virtual bool IsChevronVisible => false;

		public string Title
		{
			get => _title;
			protected set => SetProperty(ref _title, value);
		}

		public bool IsSelected
		{
			get => _isSelected;
			protected set
			{
				// SetProperty returns true only on a real change, so resetting an option that is
				// already unselected calls nothing back.
				if (SetProperty(ref _isSelected, value))
					_selectionChanged();
			}
		}

		public virtual void ResetState()
		{
			IsSelected = false;
		}

		public string GetWriteoffTypeName() => Type switch
		{
			WriteoffType.OnHouse => Translate.WriteoffOnHouse,
			WriteoffType.OnOrderWaiter => Translate.WriteoffOnOrderWaiter,
			_ => Translate.WriteoffOnAnotherEmployee
		};
	}
}
