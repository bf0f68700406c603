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
        }

        /// <summary>
        /// inverseがtrueなら反転表示のバインディングを作成する
        /// </summary>
        public static BooleanBinding Create(string propertyName, object dataSource, string dataMember, bool inverse)
        {
            return inverse ? new InverseBooleanBinding(propertyName, dataSource, dataMember) : new BooleanBinding(propertyName, dataSource, dataMember);
        }
    }
}
