// A plain stand-in for the SDKBox in-app purchase plug-in. Billing can't be had here, so every
// purchase goes unpaid and nothing is delivered; only a test may set acceptsPayment.
namespace Sdkbox
{
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;

    public class Product
    {
        public string name;
    }

    public class IAP : MonoBehaviour
    {
        /// <summary>Wired by the scene to the handler that applies a bought product.</summary>
        public UnityEvent<Product> onSuccess = new UnityEvent<Product>();

        /// <summary>Set by tests only; the example never sets it.</summary>
        public bool acceptsPayment;

        private readonly List<string> bought = new List<string>();

        public void Purchase(string name)
        {
            if (!acceptsPayment)
            {
                Debug.Log("SDKBox stand-in: " + name + " not paid, nothing delivered");
                return;
            }
            bought.Add(name);
            onSuccess.Invoke(new Product { name = name });
        }

        public void Restore()
        {
            Debug.Log("SDKBox stand-in: restoring " + bought.Count + " purchase(s)");
            foreach (string name in bought.ToArray())
            {
                onSuccess.Invoke(new Product { name = name });
            }
        }
    }
}
