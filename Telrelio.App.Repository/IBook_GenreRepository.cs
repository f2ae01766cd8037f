/*
 * Repository contract for Book_Genre links; it adds nothing to IGenericRepository.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public interface IBook_GenreRepository : IGenericRepository<Book_Genre>
    {
    }
}
