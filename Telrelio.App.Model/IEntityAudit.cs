/*
 * Contract that SaveChanges checks to decide which tracked entities receive audit stamps.
 */
using System;

namespace Telrelio.App.Model
{
    public interface IEntityAudit 
    {
         DateTime CreatedDate { get; set; }
         string CreatedBy { get; set; }
         DateTime UpdatedDate { get; set; }
         string UpdatedBy { get; set; }
    }
}
