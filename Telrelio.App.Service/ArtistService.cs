/*
 * Provides Artist records with EntityService's create, update, delete, list and id lookup, and
 * adds no behaviour of its own.
 */
using Telrelio.App.Repository;
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public class ArtistService : EntityService<Artist>, IArtistService
    {
        private IUnitOfWork _unitOfWork;
        private IArtistRepository _artistRepository;
        /// <summary>
        /// Both dependencies go to the base class, which does the actual work.
        /// </summary>
        public ArtistService(IUnitOfWork unitOfWork, IArtistRepository artistRepository) : base(unitOfWork, artistRepository)
        {
            _unitOfWork = unitOfWork;
            _artistRepository = artistRepository;
        }

    }
}
