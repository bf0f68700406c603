/*
 * Binding for bool properties. Create returns either this class or InverseBooleanBinding. The
 * constructor of each BooleanBinding, and BindText on the status label, call FollowChanges, which
 * subscribes to the source's PropertyChanged and calls ReadValue when the named member changes.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace BizCardSecretary
{
    /// <summary>
    /// bool型プロパティ用のバインディング
    /// </summary>
    public class BooleanBinding : Binding
    {
        public BooleanBinding(string propertyName, object dataSource, string dataMember)
            : base(propertyName, dataSource, dataMember)
        {
            FollowChanges(this, dataSource, dataMember);
        }

        /// <summary>
        /// inverseがtrueなら反転表示のバインディングを作成する
        /// </summary>
        public static BooleanBinding Create(string propertyName, object dataSource, string dataMember, bool inverse)
        {
            return inverse ? new InverseBooleanBinding(propertyName, dataSource, dataMember) : new BooleanBinding(propertyName, dataSource, dataMember);
        }

        /// <summary>
        /// データソースの PropertyChanged で値を読み直す（Mono のバインディングは
        /// INotifyPropertyChanged を見ないため）
        /// </summary>
        public static void FollowChanges(Binding binding, object dataSource, string dataMember)
        {
            INotifyPropertyChanged source = dataSource as INotifyPropertyChanged;
            // A source that does not implement INotifyPropertyChanged gets no handler, so nothing
            // here re-reads its value.
            if (source != null)
            {
                source.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
                {
                    // Only an exact match with the member name triggers a re-read; changes to
                    // other properties of the same source are ignored.
                    if (e.PropertyName == dataMember)
                    {
                        binding.ReadValue();
                    }
                };
            }
        }
    }
}
