/*
 * Service contract for Genre, adding nothing to IEntityService.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public interface IGenreService : IEntityService<Genre>
    {
    }
}
