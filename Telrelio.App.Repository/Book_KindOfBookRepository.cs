/*
 * Gives Book_KindOfBook records the shared repository operations; only the listing of all records
 * is overridden here.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public class Book_KindOfBookRepository : GenericRepository<Book_KindOfBook>, IBook_KindOfBookRepository
    {
        public Book_KindOfBookRepository(DbContext context) : base(context)
        {
        }

        public override IEnumerable<Book_KindOfBook> GetAll()
        {
            // Returns the set itself, so each enumeration runs a new database query.
            return _entities.Set<Book_KindOfBook>();

        }

    }
}
