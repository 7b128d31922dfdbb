// Stand-in for UnityEngine.Purchasing's product description, as a store purchase hands it on.
// Billing itself answers unpaid: no product is ever bought here.
namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }

        public ProductType type { get; internal set; }
    }

    public class ProductMetadata
    {
        public decimal localizedPrice { get; internal set; }

        public string isoCurrencyCode { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; } = new ProductDefinition();

        public ProductMetadata metadata { get; } = new ProductMetadata();
    }
}
