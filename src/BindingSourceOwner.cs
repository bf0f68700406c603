using System.Windows.Forms;

namespace BizCardSecretary
{
    /// <summary>
    /// Binding source for the owner data.
    /// </summary>
	public class BindingSourceOwner : BindingSource
	{
		/// <summary>
		/// Created once when the class is first touched, so every form that binds to owners shares
		/// one list position and one change notification stream.
		/// </summary>
		static BindingSourceOwner _instance = new BindingSourceOwner();
		public static BindingSourceOwner Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// The constructor is private; all binding goes through Instance, and a second
		/// BindingSourceOwner can never be built.
		/// </summary>
		BindingSourceOwner() : base()
		{
			// The data source is set here and never replaced, so anything bound to this source
			// always sees OwnerData.Instance.
			this.DataSource = OwnerData.Instance;
		}
	}
}
