/*
 * Service contract for KindOfBook, adding nothing to IEntityService.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public interface IKindOfBookService : IEntityService<KindOfBook>
    {
    }
}
