/*
 * Service contract for Publishing_House, adding nothing to IEntityService.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public interface IPublishingHouseService : IEntityService<Publishing_House>
    {
    }
}
