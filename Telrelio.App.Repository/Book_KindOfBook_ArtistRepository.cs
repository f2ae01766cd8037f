/*
 * Gives Book_KindOfBook_Artist records the shared repository operations; only the listing of all
 * records is overridden here.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public class Book_KindOfBook_ArtistRepository : GenericRepository<Book_KindOfBook_Artist>, IBook_KindOfBook_ArtistRepository
    {
        public Book_KindOfBook_ArtistRepository(DbContext context) : base(context)
        {
        }

        public override IEnumerable<Book_KindOfBook_Artist> GetAll()
        {
            // Returns the set itself, so every enumeration issues a fresh database query.
            return _entities.Set<Book_KindOfBook_Artist>();

        }

    }
}
