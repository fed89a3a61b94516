/*
 * Holds the consumer key, consumer secret and store address as compile-time string constants for
 * the WooCommerce connector.
 */
namespace LantaLix.TriggerPrinter.WooCommerceConnector
{
    public class WooCommerceAccountSettings
    {
        public const string ConsumerKey = "YOUR_CONSUMER_KEY";
        public const string ConsumerSecret = "YOUR_CONSUMER_SECRET";
        public const string StoreUrl = "http://www.shop.example";
	}
}
