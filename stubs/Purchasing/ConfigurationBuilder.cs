// Stands in for the Unity IAP store (not rebuilt here). It answers unpaid: every purchase asked
// for ends as failed, and no price or receipt is made up. Only a test's own call to the
// listener's ProcessPurchase can complete one.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Purchasing
{
    public class ConfigurationBuilder
    {
        internal ProductCollection products = new ProductCollection();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.all.Add(new Product { id = id });
            return this;
        }
    }
}
