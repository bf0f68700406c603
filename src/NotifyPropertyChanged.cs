/*
 * Base class that raises PropertyChanged with the given property name and skips the call when no
 * handler is attached.
 */
using System.ComponentModel;

namespace BizCardSecretary
{
    public class NotifyPropertyChanged : INotifyPropertyChanged
    {
        // プロパティが変更された時に発生するイベントハンドラ
        public event PropertyChangedEventHandler PropertyChanged;

        // プロパティの変更を他のクラスに通知する
        protected virtual void OnPropertyChanged (string propertyName)
        {
            if (PropertyChanged != null) {
                PropertyChanged (this,
                    new PropertyChangedEventArgs (propertyName));
            }
        }
    }
}
