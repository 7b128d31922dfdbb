// Stand-in for the store billing SDK's purchase response: the products of a purchase. Billing
// answers unpaid here, so no response is ever made but by a test's own call.
public class IapResponse
{
    public class Product
    {
        public string id;
        public string type;
        public double price;
    }
}
