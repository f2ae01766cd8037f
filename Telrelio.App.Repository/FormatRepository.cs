/*
 * Gives Format records the shared repository operations; only the listing of all formats is
 * overridden here.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public class FormatRepository : GenericRepository<Format>, IFormatRepository
    {
        public FormatRepository(DbContext context) : base(context)
        {
        }

        public override IEnumerable<Format> GetAll()
        {
            // Returns the set itself, so each enumeration runs a new query.
            return _entities.Set<Format>();

        }

    }
}
