/*
 * Gives Author_Book link records the shared repository operations; only the listing of all records
 * is overridden.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public class Author_BookRepository : GenericRepository<Author_Book>, IAuthor_BookRepository
    {
        public Author_BookRepository(DbContext context) : base(context)
        {
        }

        public override IEnumerable<Author_Book> GetAll()
        {
            // The returned set queries the database again each time it is enumerated.
            return _entities.Set<Author_Book>();

        }

    }
}
