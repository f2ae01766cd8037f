/*
 * Gives Book_Genre link records the shared repository operations; only the listing of all records
 * is overridden.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public class Book_GenreRepository : GenericRepository<Book_Genre>, IBook_GenreRepository
    {
        public Book_GenreRepository(DbContext context) : base(context)
        {
        }

        public override IEnumerable<Book_Genre> GetAll()
        {
            // Returns the set itself, so each enumeration queries the database again.
            return _entities.Set<Book_Genre>();

        }

    }
}
