/*
 * Base for types that notify bindings: subclasses call OnPropertyChanged with a property name, and
 * the event fires only when a handler is attached.
 */
using System.ComponentModel;
namespace DICommon
{
    public class PropertyChangedClass : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
