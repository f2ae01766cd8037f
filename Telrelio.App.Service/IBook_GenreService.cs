/*
 * Service contract for Book_Genre, adding nothing to IEntityService.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public interface IBook_GenreService : IEntityService<Book_Genre>
    {
    }
}
