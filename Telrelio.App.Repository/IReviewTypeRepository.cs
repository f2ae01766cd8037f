/*
 * Repository contract for ReviewType rows; it adds nothing to IGenericRepository.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public interface IReviewTypeRepository : IGenericRepository<ReviewType>
    {
    }
}
