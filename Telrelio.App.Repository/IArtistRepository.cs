/*
 * Repository contract for Artist rows; it adds nothing to IGenericRepository.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public interface IArtistRepository : IGenericRepository<Artist>
    {
    }
}
