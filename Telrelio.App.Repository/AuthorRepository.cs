/*
 * Gives Author records the shared repository operations, and lists authors with their Author_Books
 * loaded.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public class AuthorRepository : GenericRepository<Author>, IAuthorRepository
    {
        public AuthorRepository(DbContext context) : base(context)
        {
        }

        public override IEnumerable<Author> GetAll()
        {
            // Include loads each author's Author_Books in the same query, so reading them later
            // needs no further round trip.
            return _entities.Set<Author>().Include(x => x.Author_Books).AsEnumerable();

        }

    }
}
