/*
 * Binds a control property to a boolean data member but shows its negation, because OnFormat
 * replaces the bound value with its inverse.
 */
using System.Windows.Forms;

namespace BizCardSecretary
{
    public class InverseBooleanBinding : BooleanBinding
    {
        public InverseBooleanBinding(string propertyName, object dataSource, string dataMember)
            : base(propertyName, dataSource, dataMember)
        {
        }

        protected override void OnFormat(ConvertEventArgs cevent)
        {
            cevent.Value = !(bool)cevent.Value;
        }
    }
}
