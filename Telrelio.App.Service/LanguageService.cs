/*
 * Provides Language records with EntityService's create, update, delete, list and id lookup, and
 * adds no methods beyond those inherited.
 */
using Telrelio.App.Repository;
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public class LanguageService : EntityService<Language>, ILanguageService
    {
        private IUnitOfWork _unitOfWork;
        private ILanguageRepository _languageRepository;
        /// <summary>
        /// Both dependencies are forwarded to the base, which does the work.
        /// </summary>
        public LanguageService(IUnitOfWork unitOfWork, ILanguageRepository languageRepository) : base(unitOfWork, languageRepository)
        {
            _unitOfWork = unitOfWork;
            _languageRepository = languageRepository;
        }
    }
}
