/*
 * Names a category of review in the ReviewType table and lists the reviews of that type.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
    [Table("ReviewType")]
    public class ReviewType : Entity<int>
    {
        [Required]
        public string Name { get; set; }
        public ICollection<Review> Reviews {get; set;}
    }
}
