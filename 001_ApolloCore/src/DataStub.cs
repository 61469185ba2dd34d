/*
 * Builds a sample Master document in memory with two Detail lines, each pointing to one of two
 * Products that are created lazily and cached in static fields. GetMasterDoc also puts both
 * Products into the shared static Products list. Each call returns a new Master with new Detail
 * Ids but reuses the same two Product instances and keys.
 */
using Apollo.Core;
using System;
using System.Collections.Generic;

namespace Apollo.Core
{
    public static class DataStub
    {
        #region InMemory Products
        /// <summary>
        /// Public and mutable; it stays empty until GetMasterDoc first runs.
        /// </summary>
        public static List<Product> Products = new List<Product>();

        private static Product product1;
        private static Product product2;

        private static Product Product1
        {
            get
            {
                // The first read creates the product with a random key, and later reads return
                // that same instance, so its key does not change for the life of the process.
                if ( null == product1 )
                {
                    Product p = new Product() 
                    {
                        ProductKey = Guid.NewGuid(), 
                        ProductCode = "123", 
                        ProductName = "Product1"
                    };
                    product1 = p;
                }
                return product1;
            }
        }

        private static Product Product2
        {
            get
            {
                if ( null == product2 )
                {
                    Product p = new Product()
                    {
                        ProductKey = Guid.NewGuid(),
                        ProductCode = "456",
                        ProductName = "Product2"
                    };
                    product2 = p;
                }
                return product2;
            }
        }
        #endregion

        public static Master GetMasterDoc()
        {
            // add products to list if not already there
            if (!Products.Contains(Product1))
                Products.Add(Product1);
            // Product does not override Equals, so Contains compares references; because the
            // properties always return the cached instances, repeated calls add nothing.
            if (!Products.Contains(Product2))
                Products.Add(Product2);

            Master m = new Master() { Name = "Doc1" };

            Detail d1 = GetDetail1();
            // add to detail for FK to map to link
            d1.Master = m;
            

            Detail d2 = GetDetail2();
            // add to detail for FK to map to link
            d2.Master = m;

            // Links are set in both directions so the object graph agrees whichever side is
            // walked; MasterId and ProductId keep their default value.
            m.Details.Add(d1);
            m.Details.Add(d2);

            return m;
        }


        private static Detail GetDetail1()
        {
            // Quantity is left at 0.
            Detail d = new Detail() {  Id = Guid.NewGuid() };
            d.Product = Product1;
            return d;
        }

        private static Detail GetDetail2()
        {
            Detail d = new Detail() { Id = Guid.NewGuid() };
            d.Product = Product2;
            return d;
        }
    }
}
