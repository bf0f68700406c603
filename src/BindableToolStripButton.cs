/*
 * Makes a toolbar button a data-binding target. It implements IBindableComponent with its own
 * BindingContext and ControlBindingsCollection. BindBoolean adds a BooleanBinding, which reads the
 * source again each time the source raises PropertyChanged for the bound member.
 */
using System.Windows.Forms;

namespace BizCardSecretary
{
    /// <summary>
    /// データバインド可能なツールバーボタン
    /// </summary>
    public class BindableToolStripButton : ToolStripButton, IBindableComponent
    {
        private BindingContext _bindingContext;
        private ControlBindingsCollection _dataBindings;

        public BindableToolStripButton()
        {
            // Each button gets its own context unless another one is assigned through
            // BindingContext.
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
        /// bool型プロパティをバインドする（inverseがtrueなら反転）
        /// </summary>
        public void BindBoolean(string propertyName, object dataSource, string dataMember, bool inverse)
        {
            _dataBindings.Add(BooleanBinding.Create(propertyName, dataSource, dataMember, inverse));
        }
    }
}
