/*
 * Gives Book records the shared repository operations; only the listing of all books is overridden
 * here.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public class BookRepository : GenericRepository<Book>, IBookRepository
    {
        public BookRepository(DbContext context) : base(context)
        {
        }

        public override IEnumerable<Book> GetAll()
        {
            // Returns the set itself, so each enumeration runs a new query.
            return _entities.Set<Book>();

        }

    }
}
