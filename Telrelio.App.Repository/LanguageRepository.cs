/*
 * Gives Language records the shared repository operations; only the listing of all languages is
 * overridden here.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public class LanguageRepository : GenericRepository<Language>, ILanguageRepository
    {
        public LanguageRepository(DbContext context) : base(context)
        {
        }

        public override IEnumerable<Language> GetAll()
        {
            // Returns the set itself, so each enumeration queries the database again.
            return _entities.Set<Language>();

        }

    }
}
