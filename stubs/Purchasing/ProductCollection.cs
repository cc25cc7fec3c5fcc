// Stands in for the Unity IAP store (not rebuilt here). It answers unpaid: every purchase asked
// for ends as failed, and no price or receipt is made up. Only a test's own call to the
// listener's ProcessPurchase can complete one.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Purchasing
{
    public class ProductCollection
    {
        internal List<Product> all = new List<Product>();

        public Product WithID(string id)
        {
            return all.Find(p => p.id == id);
        }
    }
}
