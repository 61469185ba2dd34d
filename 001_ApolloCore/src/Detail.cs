/*
 * Line item stored in table Detail, linking one Master and one Product through Guid keys and
 * navigation properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Apollo.Core
{
    [Table("Detail")]
    public class Detail
    {
        public Guid Id { get; set; }
        public Guid MasterId { get; set; }
        public Guid ProductId { get; set; }
        public int Quantity { get; set; }

        public virtual Master Master { get; set; }

        /// <summary>
        /// Binds this navigation to ProductId.
        /// </summary>
        [ForeignKey("ProductId")]
        public virtual Product Product { get; set; }
        
    }
}
