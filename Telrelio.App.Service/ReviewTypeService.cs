/*
 * Provides ReviewType records with EntityService's create, update, delete, list and id lookup, and
 * adds no methods beyond those inherited.
 */
using Telrelio.App.Repository;
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public class ReviewTypeService : EntityService<ReviewType>, IReviewTypeService
    {
        private IUnitOfWork _unitOfWork;
        private IReviewTypeRepository _reviewtypeRepository;
        /// <summary>
        /// The base class receives both dependencies and performs every operation with them.
        /// </summary>
        public ReviewTypeService(IUnitOfWork unitOfWork, IReviewTypeRepository reviewtypeRepository) : base(unitOfWork, reviewtypeRepository)
        {
            _unitOfWork = unitOfWork;
            _reviewtypeRepository = reviewtypeRepository;
        }

    }
}
