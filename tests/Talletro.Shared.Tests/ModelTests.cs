/*
 * Checks change tracking in the models. Once UseTraceDataChanges(true) is called, an edit marks a
 * model Modified and stamps LastModifiedOn, and an edit on a referenced model also marks its
 * owner. ModelCollection marks added and removed items Added and Deleted and lists them from
 * GetChanges until AcceptChanges or Clear resets them. Further tests check the key predicate built
 * by ModelBase.KeyCompareExpression, the defaults of several data models, and a JSON round trip
 * that keeps nested pages.
 */
using Newtonsoft.Json;
using Talletro.Shared.Models;
using Xunit;

namespace Talletro.Shared.Tests
{
    public class ModelTests
    {
        #region Model change tracking
        [Fact]
        public void TracingMarksModifiedAndStampsLastModifiedOn_AcceptChangesResets()
        {
            var page = new Page { PageId = "P1" };
            // Tracking is off until this call; without it, the edit leaves the state Unchanged, as
            // the next test shows.
            page.UseTraceDataChanges(true);

            page.PageName = "Home";

            Assert.Equal(ModelState.Modified, page.ModelState);
            Assert.NotNull(page.LastModifiedOn);
            page.AcceptChanges();
            Assert.Equal(ModelState.Unchanged, page.ModelState);
        }

        [Fact]
        public void TracingOff_ChangesNoState()
        {
            var page = new Page();

            page.PageName = "Home";

            Assert.Equal(ModelState.Unchanged, page.ModelState);
            Assert.Null(page.LastModifiedOn);
        }

        [Fact]
        public void ChildModelChange_MarksOwnerModified()
        {
            var parent = new Page { PageId = "ROOT" };
            var page = new Page { PageId = "P1", ParentPage = parent };
            // Tracking is switched on only for the child, yet the parent's own edit marks the
            // parent Modified too, so the test expects the switch to reach ParentPage as well.
            page.UseTraceDataChanges(true);

            parent.PageName = "Root";

            Assert.Equal(ModelState.Modified, parent.ModelState);
            Assert.Equal(ModelState.Modified, page.ModelState);
        }
        #endregion

        #region Collection change tracking
        [Fact]
        public void CollectionTracksAddRemoveAndAcceptChanges_LaterEditsReachOwner()
        {
            var kept = new Page { PageId = "P1" };
            var app = new AppDefinition { Pages = new ModelCollection<Page> { kept } };
            // Tracking is switched on through the owning app, and the test expects it to reach the
            // collection and the page already in it.
            app.UseTraceDataChanges(true);
            var pages = app.Pages;

            var added = new Page { PageId = "P2" };
            pages.Add(added);
            pages.Remove(kept);

            Assert.Equal(ModelState.Added, added.ModelState);
            Assert.Equal(ModelState.Deleted, kept.ModelState);
            // The removed page stays listed, ahead of the added one, until AcceptChanges is
            // called.
            Assert.Equal(new[] { kept, added }, pages.GetChanges());
            Assert.Equal(ModelState.Modified, app.ModelState);

            // Both the collection and the app are accepted before all three are expected to be
            // Unchanged.
            pages.AcceptChanges();
            app.AcceptChanges();

            Assert.Empty(pages.GetChanges());
            Assert.Equal(ModelState.Unchanged, added.ModelState);
            Assert.Equal(ModelState.Unchanged, pages.ModelState);
            Assert.Equal(ModelState.Unchanged, app.ModelState);

            // The accepted page is still watched, so its edit marks the collection and the app
            // Modified again.
            added.PageName = "Users";

            Assert.Equal(ModelState.Modified, pages.ModelState);
            Assert.Equal(ModelState.Modified, app.ModelState);
        }

        [Fact]
        public void RemovingAddedItem_LeavesNoChange()
        {
            var pages = new ModelCollection<Page>();
            pages.UseTraceDataChanges(true);
            var page = new Page();

            pages.Add(page);
            // A page added and removed with no AcceptChanges in between leaves nothing to report,
            // not a Deleted entry.
            pages.Remove(page);

            Assert.Empty(pages.GetChanges());
        }

        [Fact]
        public void AddingRemovedItemAgain_RestoresEarlierState()
        {
            var page = new Page { PageId = "P1" };
            var pages = new ModelCollection<Page> { page };
            pages.UseTraceDataChanges(true);
            page.PageName = "Home";

            pages.Remove(page);
            // After it is re-added, the page gets back Modified, its state before removal, rather
            // than Added.
            pages.Add(page);

            Assert.Equal(ModelState.Modified, page.ModelState);
            Assert.Equal(new[] { page }, pages.GetChanges());
        }

        [Fact]
        public void GetChangesFiltersByState_ClearResets()
        {
            var modified = new Page { PageId = "P1" };
            var deleted = new Page { PageId = "P2" };
            var pages = new ModelCollection<Page> { modified, deleted };
            pages.UseTraceDataChanges(true);
            var added = new Page { PageId = "P3" };

            modified.PageName = "Home";
            pages.Remove(deleted);
            pages.Add(added);

            Assert.Equal(new[] { deleted }, pages.GetChanges(ModelState.Deleted));
            // The state argument works as flags: Added | Modified matches both the edited and the
            // new page.
            Assert.Equal(new[] { modified, added }, pages.GetChanges(ModelState.Added | ModelState.Modified));

            // Clear is expected to drop every pending change and set the collection back to
            // Unchanged.
            pages.Clear();

            Assert.Empty(pages.GetChanges());
            Assert.Equal(ModelState.Unchanged, pages.ModelState);
        }
        #endregion

        #region Key match
        [Fact]
        public void KeyCompareExpression_MatchesOnlyModelsEqualOnAllKeys()
        {
            var target = new Page { AppId = AppConstants.DefaultAppId, PageId = "P1", PageName = "Home" };
            var pages = new[]
            {
                new Page { AppId = AppConstants.DefaultAppId, PageId = "P1", PageName = "Other" },
                new Page { AppId = AppConstants.DefaultAppId, PageId = "P2" },
                new Page { AppId = "Other", PageId = "P1" },
            };

            // The compiled predicate matches only the first page, which equals the target on AppId
            // and PageId, whatever its PageName.
            var matches = pages.Where(ModelBase.KeyCompareExpression(() => target).Compile());

            Assert.Equal(new[] { pages[0] }, matches);
        }
        #endregion

        #region Data models
        [Fact]
        public void DataModelDefaults()
        {
            var favorite = new UserFavorite();

            Assert.Equal(PageType.Page, new Page().PageType);
            Assert.True(new AppDefinition().Used);
            Assert.True(new AppDefinition().IsVisible);
            Assert.Equal("KO", new Message().CultureCode);
            Assert.Equal(MessageCategory.Information, new Message().Category);
            // Two reads give the same id, so the value does not change between reads.
            Assert.Equal(favorite.UserFavoriteId, favorite.UserFavoriteId);
        }

        [Fact]
        public void DataModelsRoundTripThroughJson_NestedPagesIncluded()
        {
            // The root page is not in app.Pages; it reaches the copy only through ParentPage of
            // P1.
            var root = new Page { AppId = AppConstants.DefaultAppId, PageId = PageConstants.RootPageId, IsFolder = true };
            var app = new AppDefinition { AppId = AppConstants.DefaultAppId, Name = "App", IsVisible = false };
            app.Pages = new ModelCollection<Page> { new Page { AppId = AppConstants.DefaultAppId, PageId = "P1", PageType = PageType.Separator, ParentPage = root } };
            var favorite = new UserFavorite { UserId = "user", Page = app.Pages[0] };

            var appCopy = JsonConvert.DeserializeObject<AppDefinition>(JsonConvert.SerializeObject(app));
            var favoriteCopy = JsonConvert.DeserializeObject<UserFavorite>(JsonConvert.SerializeObject(favorite));

            Assert.Equal("App", appCopy.Name);
            Assert.False(appCopy.IsVisible);
            Assert.Equal(PageType.Separator, appCopy.Pages.Single().PageType);
            Assert.Equal(PageConstants.RootPageId, appCopy.Pages[0].ParentPage.PageId);
            Assert.True(appCopy.Pages[0].ParentPage.IsFolder);
            // The copy keeps the original id, and Page comes back as a nested object carrying its
            // PageId.
            Assert.Equal(favorite.UserFavoriteId, favoriteCopy.UserFavoriteId);
            Assert.Equal("P1", favoriteCopy.Page.PageId);
        }
        #endregion
    }
}
