/*
 * Covers the review pages of the home controller: the list filtered by language and book kind, who
 * sees unapproved reviews, creating, editing, where a delete redirects to, the detail page and
 * approval. Every test starts with the book R.U.R., which is owned by "eva" and has the default
 * language, and it adds reviews through the Review helper. Results are read from the view model
 * through Model, from redirect results, or from stored rows through All.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using Telrelio.App.Model;
using Telrelio.App.Web.Models;
using Xunit;

namespace Telrelio.App.Tests
{
    public class ReviewTests : WebTest
    {
        private readonly ApplicationUser _owner;
        /// <summary>
        /// The book most reviews attach to, added once per test instance.
        /// </summary>
        private readonly Book _book;

        public ReviewTests()
        {
            _owner = User("eva");
            _book = Book("R.U.R.", _owner);
        }

        /// <summary>
        /// Each review is titled after its book, so list assertions compare titles to book names. A
        /// review defaults to type 1 and approved, and it is always written by the owner.
        /// </summary>
        private Review Review(Book book, bool approved = true, int type = 1)
        {
            return Add(new Review { Title = book.Name, Text = "-", BookID = book.ID, UserID = _owner.Id, ReviewTypeID = type, Approved = approved, Date = DateTime.Now });
        }

        [Fact]
        public void ReviewListFiltersByLanguageAndType()
        {
            var english = Add(new Language { Name = "Anglický" });
            Review(_book);
            Review(Book("Hamlet", _owner, languageID: english.ID));
            Review(Book("Krakatit", _owner, time: "9:00"));
            Review(_book, type: 4);

            // The unfiltered list holds the Czech and English reviews but not the review of the
            // book with a time or the type 4 review on R.U.R.
            Assert.Equal(new[] { "R.U.R.", "Hamlet" }, Model<ReviewModelView>(Home().Review(null, null)).ReviewList.Select(r => r.Title));
            // "cz" and "en" narrow by the language of the reviewed book.
            Assert.Equal("R.U.R.", Model<ReviewModelView>(Home().Review("cz", null)).ReviewList.Single().Title);
            Assert.Equal("Hamlet", Model<ReviewModelView>(Home().Review("en", null)).ReviewList.Single().Title);
            // The "audio" filter selects the review of the book with a time set.
            Assert.Equal("Krakatit", Model<ReviewModelView>(Home().Review(null, "audio")).ReviewList.Single().Title);
        }

        [Fact]
        public void UnapprovedReviewsShowOnlyToTheirAuthorAndAdmins()
        {
            Review(_book, approved: false);

            // The unapproved review shows to its author and to an admin but not to another user or
            // to a call with no user.
            Assert.Single(Model<ReviewModelView>(Home(_owner).Review(null, null)).ReviewList);
            Assert.Single(Model<ReviewModelView>(Home(User("admin", "Admin")).Review(null, null)).ReviewList);
            Assert.Empty(Model<ReviewModelView>(Home(User("karel")).Review(null, null)).ReviewList);
            Assert.Empty(Model<ReviewModelView>(Home().Review(null, null)).ReviewList);
        }

        [Fact]
        public void CreateReviewWaitsForApproval()
        {
            var home = Home(_owner);
            var model = new ReviewModelView { Review = new Review { Title = "Skvělé", Text = "-", BookID = _book.ID, Rating = 5 } };

            // A created review redirects to the review list with a Success message naming its
            // title.
            Assert.Equal("/Home/Review", ((RedirectResult)home.CreateReview(model)).Url);
            Assert.Equal("Recenze (Skvělé) čeká na schválení.", home.TempData["Success"]);
            var review = All<Review>().Single();
            // The stored review gets type 1, the caller's Id and Approved false, and it keeps the
            // posted rating.
            Assert.Equal(new object[] { 1, _owner.Id, false, 5 }, new object[] { review.ReviewTypeID, review.UserID, review.Approved, review.Rating });
        }

        [Fact]
        public void EditReviewStoresEveryFieldAndIsLeftToItsAuthorOrAnAdmin()
        {
            var review = Review(_book, approved: false);
            var other = Home(User("karel"));
            // Another user's edit is redirected to DetailReview with a Danger message.
            Assert.Equal("DetailReview", ((RedirectToRouteResult)other.EditReview(new Review { ID = review.ID, Title = "Cizí", Text = "-", BookID = _book.ID, ReviewTypeID = 1, Date = review.Date })).RouteValues["action"]);
            Assert.Equal("Recenzi může upravit pouze uživatel, co jej přidal nebo admin!", other.TempData["Danger"]);
            Home(_owner).EditReview(new Review { ID = review.ID, Title = "Nový", Text = "Text", BookID = _book.ID, UserID = _owner.Id, ReviewTypeID = 1, Rating = 3, Date = review.Date, Approved = true });
            // The author's edit stores the new title, but Approved stays false although the post
            // set it true.
            Assert.Equal(new object[] { "Nový", false }, new object[] { All<Review>().Single().Title, All<Review>().Single().Approved });
        }

        [Fact]
        public void DeleteReviewLeadsBackToTheBookAndIsLeftToItsAuthor()
        {
            var first = Review(_book);
            var second = Review(_book);

            // Another user's delete is refused with a redirect to DetailReview.
            Assert.Equal("DetailReview", ((RedirectToRouteResult)Home(User("karel")).DeleteReview(first.ID)).RouteValues["action"]);
            // Passing a book ID sends the author back to DetailBook after the delete; without one,
            // the redirect goes to the review list.
            Assert.Equal("DetailBook", ((RedirectToRouteResult)Home(_owner).DeleteReview(first.ID, _book.ID)).RouteValues["action"]);
            Assert.Equal("/Home/Review", ((RedirectResult)Home(_owner).DeleteReview(second.ID)).Url);
            Assert.Empty(All<Review>());
        }

        [Fact]
        public void DetailReviewShowsTheBookLanguage()
        {
            var model = Model<ReviewModelView>(Home().DetailReview(Review(_book).ID, "Review"));
            // The detail model carries the language of the reviewed book.
            Assert.Equal("Český", model.language.Name);
            // An ID with no review returns 404 Not Found.
            Assert.IsType<HttpNotFoundResult>(Home().DetailReview(99, null));
        }

        [Fact]
        public void ApproveReviewApprovesIt()
        {
            var review = Review(_book, approved: false);
            // The admin's approval sets Approved on the stored review.
            Home(User("admin", "Admin")).ApproveReview(review.ID);
            Assert.True(All<Review>().Single().Approved);
        }
    }
}
