// Stands in for the Unity IAP store (not rebuilt here). It answers unpaid: every purchase asked
// for ends as failed, and no price or receipt is made up. Only a test's own call to the
// listener's ProcessPurchase can complete one.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Purchasing
{
    public class PurchaseEventArgs
    {
        public Product purchasedProduct;

        public PurchaseEventArgs(Product product)
        {
            purchasedProduct = product;
        }
    }
}
