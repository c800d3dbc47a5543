// Stand-in for the Prime31 Google in-app billing plug-in. No store is reached: every purchase
// answers unpaid and nothing is bought. The requests are kept so the host can see what was asked.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public static class GoogleIAB
    {
        public static readonly List<string> requested = new List<string>();

        public static void purchaseProduct(string sku)
        {
            requested.Add(sku);
            Debug.Log("purchase " + sku + ": not paid");
        }
    }
}
