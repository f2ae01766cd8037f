/*
 * Service contract for Book_KindOfBook_Artist, adding nothing to IEntityService.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public interface IBook_KindOfBook_ArtistService : IEntityService<Book_KindOfBook_Artist>
    {
    }
}
