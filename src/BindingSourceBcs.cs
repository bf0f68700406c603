/*
 * Provides one shared binding source over BcsData.Instance, created when the type is first used;
 * the private constructor prevents any other instance.
 */
using System.Windows.Forms;

namespace BizCardSecretary
{
    public class BindingSourceBcs : BindingSource
    {
        public static BindingSourceBcs Instance
        {
            get
            {
                return _instance;
            }
        }

        private BindingSourceBcs()
        {
            this.DataSource = BcsData.Instance;
        }

        private static BindingSourceBcs _instance = new BindingSourceBcs();
    }
}
