/*
 * Names form a chain through owner links: each instance keeps an owner and a name, both fixed at
 * construction, and GetOwnerChain joins them from the root down.
 */
namespace BellaZa.Common
{
	public class EqualForCompareOwner
	{
		private EqualForCompareOwner _owner;
		private string _myName;


		public EqualForCompareOwner Owner
		{
			get { return _owner; }
		}

		public string MyName
		{
			get { return _myName; }
		}


		public EqualForCompareOwner(EqualForCompareOwner owner, string myName)
		{
			this._owner = owner;
			this._myName = myName;
		}

		/// <summary>
		/// Gets a string of CodeBlock1|CBlock2|NRoot7523
		/// </summary>
		public string GetOwnerChain()
		{
			// Recurses to the root first, so an owner named A with a child B yields A|B.
			return (this._owner != null ? this._owner.GetOwnerChain() + "|" : "") + this._myName;
		}
	}
}
