/*
 * Service contract for Artist, adding nothing to IEntityService.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public interface IArtistService : IEntityService<Artist>
    {
    }
}
