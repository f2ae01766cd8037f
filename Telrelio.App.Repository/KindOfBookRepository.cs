/*
 * Gives KindOfBook records the shared repository operations; only the listing of all records is
 * overridden here.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public class KindOfBookRepository : GenericRepository<KindOfBook>, IKindOfBookRepository
    {
        public KindOfBookRepository(DbContext context) : base(context)
        {
        }

        public override IEnumerable<KindOfBook> GetAll()
        {
            // Returns the set itself, so each enumeration queries the database again.
            return _entities.Set<KindOfBook>();

        }

    }
}
