/*
 * Repository contract for Genre rows; it adds nothing to IGenericRepository.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public interface IGenreRepository : IGenericRepository<Genre>
    {
    }
}
