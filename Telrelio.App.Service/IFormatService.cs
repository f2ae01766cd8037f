/*
 * Service contract for Format, adding nothing to IEntityService.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public interface IFormatService : IEntityService<Format>
    {
    }
}
