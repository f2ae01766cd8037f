using System.Linq;
using Telrelio.App.Model;
using Telrelio.App.Repository;
using Xunit;

namespace Telrelio.App.Tests
{
    public class RepositoryTests : TestDatabase
    {
        [Fact]
        public void FindBySeesWhatSaveWrote()
        {
            using (var context = new TelrelioDataContext())
            {
                var genres = new GenreRepository(context);
                genres.Add(new Genre { Name = "Fantasy" });
                genres.Save();
                Assert.Single(genres.FindBy(g => g.Name == "Fantasy"));
            }
            using (var context = new TelrelioDataContext())
            {
                Assert.Equal("Fantasy", new GenreRepository(context).FindBy(g => g.ID > 0).Single().Name);
            }
        }
    }
}
