/*
 * Provides Review records with EntityService's create, update, delete, list and id lookup, and
 * adds no behaviour of its own.
 */
using Telrelio.App.Repository;
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public class ReviewService : EntityService<Review>, IReviewService
    {
        private IUnitOfWork _unitOfWork;
        private IReviewRepository _reviewRepository;
        /// <summary>
        /// Both dependencies are forwarded to the base constructor.
        /// </summary>
        public ReviewService(IUnitOfWork unitOfWork, IReviewRepository reviewRepository) : base(unitOfWork, reviewRepository)
        {
            _unitOfWork = unitOfWork;
            _reviewRepository = reviewRepository;
        }

    }
}
