/*
 * Service contract for Book, adding nothing to IEntityService.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public interface IBookService : IEntityService<Book>
    {
    }
}
