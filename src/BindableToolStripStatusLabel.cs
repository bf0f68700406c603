/*
 * Status bar label that accepts data bindings through IBindableComponent. It holds its own
 * BindingContext and bindings collection, so one of its properties can be bound to a data source.
 */
using System.Windows.Forms;

namespace BizCardSecretary
{
    /// <summary>
    /// データバインド可能なステータスバーラベル
    /// </summary>
    public class BindableToolStripStatusLabel : ToolStripStatusLabel, IBindableComponent
    {
        private BindingContext _bindingContext;
        private ControlBindingsCollection _dataBindings;

        public BindableToolStripStatusLabel()
        {
            _bindingContext = new BindingContext();
            _dataBindings = new ControlBindingsCollection(this);
        }

        public BindingContext BindingContext
        {
            get { return _bindingContext; }
            set { _bindingContext = value; }
        }

        public ControlBindingsCollection DataBindings
        {
            get { return _dataBindings; }
        }

        /// <summary>
        /// 文字列プロパティをバインドする
        /// </summary>
        public void BindText(string propertyName, object dataSource, string dataMember)
        {
            // A plain Binding is used here rather than BooleanBinding. FollowChanges then hooks
            // the source's PropertyChanged, so the label reads the value again whenever dataMember
            // changes.
            Binding binding = new Binding(propertyName, dataSource, dataMember);
            _dataBindings.Add(binding);
            BooleanBinding.FollowChanges(binding, dataSource, dataMember);
        }
    }
}
