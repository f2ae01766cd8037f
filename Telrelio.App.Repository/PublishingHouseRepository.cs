/*
 * Gives Publishing_House records the shared repository operations; only the listing of all
 * publishing houses is overridden here.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public class PublishingHouseRepository : GenericRepository<Publishing_House>, IPublishingHouseRepository
    {
        public PublishingHouseRepository(DbContext context) : base(context)
        {
        }

        public override IEnumerable<Publishing_House> GetAll()
        {
            // Returns the set itself, so each enumeration runs a new query.
            return _entities.Set<Publishing_House>();

        }

    }
}
