using Telrelio.App.Repository;
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    /// <summary>
    /// Provides Format records with EntityService's create, update, delete, list and id lookup; the
    /// class is internal because it has no access modifier.
    /// </summary>
    class FormatService : EntityService<Format>, IFormatService
    {
        private IUnitOfWork _unitOfWork;
        private IFormatRepository _formatRepository;
        public FormatService(IUnitOfWork unitOfWork, IFormatRepository formatRepository) : base(unitOfWork, formatRepository)
        {
            _unitOfWork = unitOfWork;
            _formatRepository = formatRepository;
        }
    }
}
