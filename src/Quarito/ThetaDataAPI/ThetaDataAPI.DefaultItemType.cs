namespace Quarito.ThetaDataAPI
{
    public static partial class ThetaDataAPI
    {
        /// <summary>
        /// The types of the DEFAULT item kind, which the server turns into other items when it
        /// adds them.
        /// </summary>
        public enum DefaultItemType
        {
            /// <summary>
            /// A crate of Enhancer: its amount is added to the Enhancer currency.
            /// </summary>
            ENHANCE_CRATE = 1
        }
    }
}
