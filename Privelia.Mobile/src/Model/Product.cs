namespace Privelia.Mobile.Model
{
    /// <summary>
    /// In App purchase product used to group product details
    /// </summary>
    public class Product
    {
        /// <summary>
        /// Gets or sets the description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the price
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// Gets or sets the formatted price
        /// </summary>
        public string FormattedPrice { get; set; }

        /// <summary>
        /// Gets or sets the product identifier
        /// </summary>
        public string ProductIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the available quantity
        /// </summary>
        public int AvailableQuantity { get; set; }

        /// <summary>
        /// Gets or sets the bought quantity
        /// </summary>
        public int Quantity { get; set; }
    }
}
