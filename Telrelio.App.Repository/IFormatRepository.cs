/*
 * Repository contract for Format rows; it adds nothing to IGenericRepository.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public interface IFormatRepository : IGenericRepository<Format>
    {
    }
}
