/*
 * Repository contract for Author rows; it adds nothing to IGenericRepository.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public interface IAuthorRepository : IGenericRepository<Author>
    {
    }
}
