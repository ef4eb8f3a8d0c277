namespace Intuit.Jalrato.Foundations.Portability
{
	/// <summary> Simulates base abstract class of Java enumerator, holding an Id value.
	/// </summary>
	
	public abstract class SpcfIdentifierEnum
	{
		private int mId;
		
		protected SpcfIdentifierEnum(int id)
		{
			this.mId = id;
		}
		
		/// <summary>
		/// Unreachable outside this class, so subclasses must pass an Id.
		/// </summary>
		private SpcfIdentifierEnum()
		{
		}
		
		public virtual int Id
		{
			get
			{
				return this.mId;
			}
			
		}
	}
}
