/*
 * Service contract for Author_Book, adding nothing to IEntityService.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public interface IAuthor_BookService : IEntityService<Author_Book>
    {
    }
}
