/*
 * Repository contract for Publishing_House rows, adding nothing to IGenericRepository.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public interface IPublishingHouseRepository : IGenericRepository<Publishing_House>
    {
    }
}
