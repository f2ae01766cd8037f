namespace Telrelio.App.Web.Models
{
    /// <summary>
    /// One entry of the lookup files in ~/Uploads/JSON.
    /// </summary>
    public class JSONModel
    {
        public string value { get; set; }
        public string text { get; set; }
    }
}
