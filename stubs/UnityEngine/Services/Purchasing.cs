// A plain stand-in for Unity IAP: no store; every product is unpaid unless a test gives it a receipt.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class Product
    {
        public string receipt { get; internal set; }
        public bool hasReceipt { get { return receipt != null; } }
    }

    public class CodelessIAPStoreListener
    {
        private readonly Dictionary<string, Product> m_products = new Dictionary<string, Product>();

        public static CodelessIAPStoreListener Instance { get; internal set; } = new CodelessIAPStoreListener();

        public Product GetProduct(string productID)
        {
            if (!m_products.TryGetValue(productID, out Product product)) m_products[productID] = product = new Product();
            return product;
        }

        /// <summary>Stand-in, for tests only: marks the product as bought.</summary>
        public void GiveReceiptForTests(string productID, string receipt)
        {
            GetProduct(productID).receipt = receipt;
        }
    }
}
