/*
 * Repository contract for Book_KindOfBook_Artist links, adding nothing to IGenericRepository.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public interface IBook_KindOfBook_ArtistRepository : IGenericRepository<Book_KindOfBook_Artist>
    {
    }
}
