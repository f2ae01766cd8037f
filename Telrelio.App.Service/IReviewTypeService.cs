/*
 * Service contract for ReviewType, adding nothing to IEntityService.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public interface IReviewTypeService : IEntityService<ReviewType>
    {
    }
}
