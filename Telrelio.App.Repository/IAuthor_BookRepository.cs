/*
 * Repository contract for Author_Book links; it adds nothing to IGenericRepository.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public interface IAuthor_BookRepository : IGenericRepository<Author_Book>
    {
    }
}
