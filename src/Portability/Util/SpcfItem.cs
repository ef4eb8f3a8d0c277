namespace Intuit.Jalrato.Foundations.Portability.Util
{


    /// <summary>
    /// <para><c>SpcfItem</c> represents a fiscal product or service.  It has a
    /// description and an amount.
    /// </para>
    /// </summary>
    public class SpcfItem 
    {

        /// <summary>
        /// Max length for description.
        /// </summary>
        public static readonly int MaxDescriptionLength = 232;
        private const long serialVersionUID = -7932376499581255615L;

        // Instance fields
        private string mDescription = null;
        private SpcfDecimal mAmount = null;


        /// <summary>
        /// Constructor.  By using this method it is implied that the
        /// description has a length greater than zero, and a max of the
        /// <c>MaxDescriptionLength</c>.
        /// </summary>
        ///
        /// <param name="description"> Description for item. </param>
        /// <param name="amount"> Amount for item. </param>
        public SpcfItem(string description, SpcfDecimal amount)
        {
            Init(description, amount);
        }

        // Instance methods

        private void Init(string description, SpcfDecimal amount)
        {

            SpcfParamValidator.CheckIsNotNullOrBlankString(description, "description");
            SpcfParamValidator.CheckIsNotNull(amount, "amount");

            // Runs only after the blank check, so description is known to be non-null here. The
            // limit is inclusive: 232 characters pass and 233 throw.
            if (description.Length > MaxDescriptionLength)
            {
                throw new SpcfArgumentOutOfRangeException("description", description);
            }

            // Fields are set only here, after every check passes, and nothing changes them later,
            // so the hash code stays stable while an item sits in a hashed collection.
            mDescription = description;
            mAmount = amount;
        }

        /// <summary>
        ///<para> Compares , if desired amount and description are equal.
        /// </para>
        /// </summary>
        ///<param name="o"> Object to compare with. </param>
        public override bool Equals(object o)
        {
            if (o == null || !(o is SpcfItem))
            {
                return false;
            }

            SpcfItem castedObject = (SpcfItem)o;

            // String comparison is case-sensitive, so "Fee" and "fee" make different items.
            // Subclass instances also qualify through the type test above.
            return mDescription.Equals(castedObject.Description) &&
                mAmount.Equals(castedObject.Amount);
        }

        public override int GetHashCode()
        {
            // Items equal under Equals share both parts and so always sum to the same hash.
            return mDescription.GetHashCode() + mAmount.GetHashCode();
        }

        // Static methods

        /// <summary>
        ///<para>  Creates SpcfItem Instance with provided Description and Amount.
        /// </para>
        /// </summary>
        ///<param name="description"> Description </param>
        ///<param name="amount"> Amount </param>
        public static SpcfItem CreateInstance(string description, SpcfDecimal amount)
        {
            return SpcfFactory.Instance.CreateItem(description, amount);
        }


        // properties
        /// <summary>
        ///<para>  Fetches description property of SpcfItem
        /// </para>
        /// </summary>
        public virtual string Description
        {
            get
            {
                return mDescription;
            }
        }

        /// <summary>
        /// <para>  Fetches amount property of SpcfItem
        /// </para>
        /// </summary>
        public virtual SpcfDecimal Amount
        {
            get
            {
                return mAmount;
            }
        }
    }
}
