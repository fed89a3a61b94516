using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace LantaLix.TriggerPrinter.ViewModels
{
    /// <summary>
    /// Change notification for every view model; the property is named by an expression such as
    /// () => Name.
    /// </summary>
    public abstract class BaseVM : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
        }
    }
}
