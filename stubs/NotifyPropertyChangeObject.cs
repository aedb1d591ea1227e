// Stand-in for NotifyPropertyChangeObject and QueryPropertyChangingEventArgs of VagabondK.App,
// which NuGet does not serve here: only the members that the library calls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace System
{
    /// <summary>
    /// 속성 값을 이름별로 보관하고 변경을 알리는 객체.
    /// </summary>
    public class NotifyPropertyChangeObject : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _Values = new();

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected T Get<T>([CallerMemberName] string propertyName = null) => Get(default(T), propertyName);

        protected T Get<T>(T defaultValue, [CallerMemberName] string propertyName = null) => Get(() => defaultValue, propertyName);

        protected T Get<T>(Func<T> defaultValueFactory, [CallerMemberName] string propertyName = null)
        {
            if (!_Values.TryGetValue(propertyName, out var value))
            {
                value = defaultValueFactory();
                _Values[propertyName] = value;
            }
            return (T)value;
        }

        protected void Set<T>(T value, [CallerMemberName] string propertyName = null)
        {
            if (_Values.TryGetValue(propertyName, out var oldValue) && EqualityComparer<T>.Default.Equals((T)oldValue, value))
                return;

            if (!OnPropertyChanging(new QueryPropertyChangingEventArgs(propertyName, value)))
                return;

            _Values[propertyName] = value;
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected virtual bool OnPropertyChanging(QueryPropertyChangingEventArgs e)
        {
            PropertyChanging?.Invoke(this, e);
            return true;
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) => PropertyChanged?.Invoke(this, e);
    }
}

namespace System.ComponentModel
{
    /// <summary>
    /// 변경될 새 값을 함께 전달하는 속성 변경 중 이벤트 인수.
    /// </summary>
    public class QueryPropertyChangingEventArgs : PropertyChangingEventArgs
    {
        private readonly object _NewValue;

        public QueryPropertyChangingEventArgs(string propertyName, object newValue) : base(propertyName)
        {
            _NewValue = newValue;
        }

        public object GetNewValue() => _NewValue;
    }
}
