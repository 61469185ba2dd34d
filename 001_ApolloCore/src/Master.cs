/*
 * Header stored in table Master, with a required name of at most 50 characters and its Detail
 * lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Apollo.Core
{
    [Table("Master")]
    public class Master
    {
        public Master()
        {
            // Starts as an empty set, so callers can Add lines without a null check.
            Details = new HashSet<Detail>();
        }

        public Guid Id { get; set; }

        [Required]
        [StringLength(50)]
        public string Name { get; set; }

        public virtual ICollection<Detail> Details { get; set; }
    }
}
