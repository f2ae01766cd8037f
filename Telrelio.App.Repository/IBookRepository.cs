/*
 * Repository contract for Book rows; it adds nothing to IGenericRepository.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public interface IBookRepository : IGenericRepository<Book>
    {
    }
}
