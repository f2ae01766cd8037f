/*
 * Provides KindOfBook records with EntityService's create, update, delete, list and id lookup, and
 * adds no methods beyond those inherited.
 */
using Telrelio.App.Repository;
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public class KindOfBookService : EntityService<KindOfBook>, IKindOfBookService
    {
        private IUnitOfWork _unitOfWork;
        private IKindOfBookRepository _kindofbookRepository;
        /// <summary>
        /// The base class receives both dependencies and performs every operation with them.
        /// </summary>
        public KindOfBookService(IUnitOfWork unitOfWork, IKindOfBookRepository kindofbookRepository) : base(unitOfWork, kindofbookRepository)
        {
            _unitOfWork = unitOfWork;
            _kindofbookRepository = kindofbookRepository;
        }
    }
}
