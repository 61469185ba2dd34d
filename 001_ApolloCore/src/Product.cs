/*
 * Product with a Guid key, a required code of up to 9 characters and a name of up to 255.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Apollo.Core
{
    public  class Product
    {
        public Product()
        {
        }

        public Guid ProductKey { get; set; }
        [StringLength(9)]
        [Required]
        public string ProductCode { get; set; }
        [StringLength(255)]
        public string ProductName { get; set; }
    }
}
