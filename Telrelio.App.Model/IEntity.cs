/*
 * Contract for model types that expose a settable identifier of type T.
 */
namespace Telrelio.App.Model
{
    public interface IEntity<T>
    {
        T ID { get; set; }
    }
}
