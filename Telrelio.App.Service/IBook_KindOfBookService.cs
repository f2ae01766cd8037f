/*
 * Service contract for Book_KindOfBook, adding nothing to IEntityService.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public interface IBook_KindOfBookService : IEntityService<Book_KindOfBook>
    {
    }
}
