using Telrelio.App.Repository;
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    /// <summary>
    /// Provides Genre records with EntityService's create, update, delete, list and id lookup; the
    /// class is internal because it has no access modifier.
    /// </summary>
    class GenreService : EntityService<Genre>, IGenreService
    {
        private IUnitOfWork _unitOfWork;
        private IGenreRepository _genreRepository;
        public GenreService(IUnitOfWork unitOfWork, IGenreRepository genreRepository) : base(unitOfWork, genreRepository)
        {
            _unitOfWork = unitOfWork;
            _genreRepository = genreRepository;
        }
    }
}
