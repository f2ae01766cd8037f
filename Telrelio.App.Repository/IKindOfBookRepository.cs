/*
 * Repository contract for KindOfBook rows; it adds nothing to IGenericRepository.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public interface IKindOfBookRepository : IGenericRepository<KindOfBook>
    {
    }
}
