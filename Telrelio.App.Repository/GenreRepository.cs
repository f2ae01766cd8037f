/*
 * Gives Genre records the shared repository operations; only the listing of all genres is
 * overridden here.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public class GenreRepository : GenericRepository<Genre>, IGenreRepository
    {
        public GenreRepository(DbContext context) : base(context)
        {
        }

        public override IEnumerable<Genre> GetAll()
        {
            // Returns the set itself, so each enumeration runs a new query.
            return _entities.Set<Genre>();

        }

    }
}
