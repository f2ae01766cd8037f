/*
 * Gives Review records the shared repository operations; only the listing of all reviews is
 * overridden here.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public class ReviewRepository : GenericRepository<Review>, IReviewRepository
    {
        public ReviewRepository(DbContext context) : base(context)
        {
        }

        public override IEnumerable<Review> GetAll()
        {
            // Returns the set itself, so each enumeration runs a new query.
            return _entities.Set<Review>();

        }

    }
}
