// Stand-in for the store billing SDK's purchase response: the store's receipt and signature of a
// paid purchase and its products. Billing answers unpaid here, so no response is ever made but by
// a test's own call.
using System.Collections.Generic;

public class IapResponse
{
    public class Product
    {
        public string id;
        public string type;
        public double price;
    }

    public string purchaseData;
    public string signature;
    public List<Product> products = new List<Product>();
}
