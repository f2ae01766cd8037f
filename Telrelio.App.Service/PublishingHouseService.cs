/*
 * Provides Publishing_House records, through IPublishingHouseService, with EntityService's create,
 * update, delete, list and id lookup, and adds no behaviour of its own.
 */
using Telrelio.App.Repository;
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public class PublishingHouseService : EntityService<Publishing_House>, IPublishingHouseService
    {
        private IUnitOfWork _unitOfWork;
        private IPublishingHouseRepository _houseRepository;
        /// <summary>
        /// The base class receives both dependencies.
        /// </summary>
        public PublishingHouseService(IUnitOfWork unitOfWork, IPublishingHouseRepository houseRepository) : base(unitOfWork, houseRepository)
        {
            _unitOfWork = unitOfWork;
            _houseRepository = houseRepository;
        }
    }
}
