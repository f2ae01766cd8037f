/*
 * Gives ReviewType records the shared repository operations; only the listing of all review types
 * is overridden here.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public class ReviewTypeRepository : GenericRepository<ReviewType>, IReviewTypeRepository
    {
        public ReviewTypeRepository(DbContext context) : base(context)
        {
        }

        public override IEnumerable<ReviewType> GetAll()
        {
            // Returns the set itself, so each enumeration queries the database again.
            return _entities.Set<ReviewType>();

        }

    }
}
