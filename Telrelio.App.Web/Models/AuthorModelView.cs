/*
 * Holds data for author views: author and letter lists, one author, from and a user.
 */
using System.Collections.Generic;
using Telrelio.App.Model;

namespace Telrelio.App.Web.Models
{
    public class AuthorModelView
    {
        public List<Author> AuthorList { get; set; }
        public List<string> letterList { get; set; }
        public Author author { get; set; }
        public string from { get; set; }
        public ApplicationUser user { get; set; }
    }
}
