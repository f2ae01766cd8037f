/*
 * Repository contract for Book_KindOfBook rows; it adds nothing to IGenericRepository.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public interface IBook_KindOfBookRepository : IGenericRepository<Book_KindOfBook>
    {
    }
}
