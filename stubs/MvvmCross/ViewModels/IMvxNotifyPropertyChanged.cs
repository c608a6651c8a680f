// Stand-in for MvvmCross (not served here): marks objects that raise PropertyChanged for bindings.
using System.ComponentModel;

namespace MvvmCross.ViewModels;

public interface IMvxNotifyPropertyChanged : INotifyPropertyChanged
{
}
