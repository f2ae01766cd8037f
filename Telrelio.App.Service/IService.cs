namespace Telrelio.App.Service
{
    /// <summary>
    /// Marker for every service of the application.
    /// </summary>
    public interface IService
    {
    }
}
