/*
 * Service contract for Review, adding nothing to IEntityService.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public interface IReviewService : IEntityService<Review>
    {
    }
}
