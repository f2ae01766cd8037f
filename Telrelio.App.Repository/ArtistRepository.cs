/*
 * Gives Artist records the shared repository operations; only the listing of all artists is
 * overridden here.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public class ArtistRepository : GenericRepository<Artist>, IArtistRepository
    {
        public ArtistRepository(DbContext context) : base(context)
        {
        }

        public override IEnumerable<Artist> GetAll()
        {
            // Returns the set itself, so each enumeration runs a new database query.
            return _entities.Set<Artist>();

        }

    }
}
