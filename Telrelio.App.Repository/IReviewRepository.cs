/*
 * Repository contract for Review rows; it adds nothing to IGenericRepository.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public interface IReviewRepository : IGenericRepository<Review>
    {
    }
}
