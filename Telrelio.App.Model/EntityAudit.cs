/*
 * Adds creation and update stamps to Entity<T>; TelrelioDataContext.SaveChanges fills them for
 * added and modified rows, and ScaffoldColumn(false) keeps them out of scaffolded forms.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
    public class EntityAudit<T> : Entity<T>, IEntityAudit
    {
         [ScaffoldColumn(false)]
         public System.DateTime CreatedDate { get; set; }
         [MaxLength(256)]
         [ScaffoldColumn(false)]
         public string CreatedBy { get; set; }
         [ScaffoldColumn(false)]
         public System.DateTime UpdatedDate { get; set; }
         [MaxLength(256)]
         [ScaffoldColumn(false)]
         public string UpdatedBy { get; set; }
       
    }
}
